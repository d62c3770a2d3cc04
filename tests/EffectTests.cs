/*
 * Checks the pool of nine hidden effect copies under SoundScript.EffObj. ChangeRoom.SetEffect
 * places, scales and starts a copy, StopEff stops its particles, the copy later hides itself, and
 * EffNumFals(2) hides the Eff2 copy.
 */
using UnityEngine;
using Xunit;
using static Play;

public class EffectTests
{
	[Fact]
	public void SetEffectPlaysPooledCopiesThatHideWhenTheirTimeRunsOut()
	{
		Resume(0);
		SoundScript sound = Script<SoundScript>();
		GameObject effects = sound.EffObj;
		Assert.Equal(9, effects.transform.childCount);
		foreach (Transform t in effects.transform) Assert.False(t.gameObject.activeSelf);
		GameObject points = Script<GuiManager>().EffPosObj.transform.Find("39").gameObject;

		Script<ChangeRoom>().SetEffect(points, "0", 1, 2f, 0.5f);
		// GameObject.Find sees only active objects, so finding the copy by name also shows that it
		// was switched on.
		GameObject first = GameObject.Find("Eff1(Clone)");
		Assert.Equal(new Vector3(320, 580.1f, -5), first.transform.position);
		Assert.Equal(new Vector3(2, 2, 2), first.transform.localScale);
		Assert.True(first.GetComponent<ParticleSystem>().isPlaying);
		Assert.Same(effects.transform, first.transform.parent);

		Script<ChangeRoom>().SetEffect(points, "0", 1, 0f, 0f);
		Assert.Equal(new Vector3(300, 400.1f, 0), first.transform.position);
		Assert.Equal(new Vector3(2, 2, 2), first.transform.localScale);
		sound.StopEff();
		Assert.False(first.GetComponent<ParticleSystem>().isPlaying);
		// Together with the next wait, this brackets when the copy hides: it still shows 2.9 s
		// after the second SetEffect call and is hidden by 3.1 s.
		Do("wait 2.9");
		Assert.True(first.activeSelf);
		Do("wait 0.2");
		Assert.False(first.activeSelf);

		sound.PlayEff(Vector3.zero, 2, 0, 0);
		Do("wait 4");
		Assert.NotNull(GameObject.Find("Eff2(Clone)"));
		sound.EffNumFals(2);
		Assert.Null(GameObject.Find("Eff2(Clone)"));
	}
}
