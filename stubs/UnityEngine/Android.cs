// Stand-in for Unity's Java bridge (AndroidJavaClass, AndroidJavaObject) on a pretend device: the
// chain from com.unity3d.player.UnityPlayer's currentActivity through getApplicationContext,
// getResources and getDisplayMetrics answers the display density, which the host or a test sets.
// Any other Java member is not there, and on any platform but Android no Java class is. Not Unity,
// and no Java runs.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		/// <summary>The pretend device's display density (pixels per dp); 1 by default.</summary>
		public static float DisplayDensity = 1f;

		static readonly string[] chain = { "currentActivity", "getApplicationContext", "getResources", "getDisplayMetrics" };
		readonly int step;

		internal AndroidJavaObject(int step) { this.step = step; }

		protected T Next<T>(string member)
		{
			if (step >= 0 && step < chain.Length && chain[step] == member) return (T)(object)new AndroidJavaObject(step + 1);
			throw new InvalidOperationException("no Java member " + member + " on this stand-in");
		}

		public T Call<T>(string methodName) { return Next<T>(methodName); }

		public T Get<T>(string fieldName)
		{
			if (step == chain.Length && fieldName == "density") return (T)(object)DisplayDensity;
			throw new InvalidOperationException("no Java field " + fieldName + " on this stand-in");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className == "com.unity3d.player.UnityPlayer" ? 0 : -1)
		{
			if (Application.platform != RuntimePlatform.Android) throw new InvalidOperationException("no Java on " + Application.platform);
		}
		public T GetStatic<T>(string fieldName) { return Next<T>(fieldName); }
	}
}
