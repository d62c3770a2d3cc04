// Stand-in for the share plug-in: no share sheet opens; the share is written as one line through
// Engine.Log with the image file's size. Not the plug-in.
using System.IO;
using UnityEngine;

namespace SocialConnector
{
	public class SocialConnector
	{
		public static void Share(string text, string url, string textureUrl)
		{
			long size = File.Exists(textureUrl) ? new FileInfo(textureUrl).Length : -1;
			Engine.Log("share text \"" + text + "\" url \"" + url + "\" image " + textureUrl + " (" + (size < 0 ? "missing" : size + " bytes") + ")");
		}
	}
}
