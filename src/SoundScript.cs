using UnityEngine;
using System.Collections;

public class SoundScript : MonoBehaviour {

public	AudioClip[] AudioClipSound;
	public GameObject[] Eff;
	public GameObject EffObj;
	/// <summary>
	/// Effect pool: first index is the effect kind, matching Eff; second is the copy slot. It is
	/// filled by SetEff.
	/// </summary>
	GameObject[,] EffClone;
	/// <summary>
	/// The pending timer of each pooled copy, stopped when the copy is reused.
	/// </summary>
	Coroutine[,] EffCo;
	int[] Num;
bool		isFootStep=true;
	bool		isJumpSound=true;
	void Awake(){
		// One row per kind in Eff, three copies each, as PlayEff reuses them.
		EffClone = new GameObject[Eff.Length,3];
		EffCo = new Coroutine[EffClone.GetLength(0),EffClone.GetLength(1)];
		Num = new int[Eff.Length];
		SetEff();
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void PlayCoinSound(){
	}

	public void PlaySound(int a,float vol){


		GetComponent<AudioSource>().PlayOneShot( AudioClipSound[a], vol);

	}

	/// <summary>
	/// Reuses pooled copies round-robin: with 3 copies per kind, the fourth call for a kind reuses
	/// copy 0.
	/// </summary>
	public void PlayEff(Vector3 pos,int a,float tim,float scale){

		// Lifts the effect 0.1 units so it does not sit inside the surface it is placed on.
		pos.y +=0.1f;

		if(Num[a] >= EffClone.GetLength(1)){
				Num[a]=0;
		}

		EffClone [a,Num[a]].transform.position = pos;

		EffClone [a,Num[a]].SetActive (true);

		// A scale of zero or less keeps the copy's current scale.
		if(scale>0){
						Vector3 size = EffClone [a, Num [a]].gameObject.transform.localScale;
						size.x = scale;
						size.y = scale;
						size.z = scale;
						EffClone [a, Num [a]].gameObject.transform.localScale = size;
				}
		EffClone [a,Num[a]].GetComponent<ParticleSystem>().Play();
		// A reused copy's earlier timer is stopped so it cannot hide the copy as it plays again.
		if(EffCo[a,Num[a]]!=null){
			StopCoroutine(EffCo[a,Num[a]]);
		}
		// A time of zero or less leaves the copy active after it plays.
		if(tim>0){
		
			EffCo[a,Num[a]]=StartCoroutine(CoPlayEff(EffClone[a,Num[a]],tim));
			
		}
		Num [a]++;
	}


	IEnumerator CoPlayEff(GameObject go,float tim){
		yield return new WaitForSeconds(tim);
		go.SetActive(false);

	}

	public void StopEff(){
		for(int i=0;i<EffClone.GetLength(0);i++){
			for(int j=0;j<EffClone.GetLength(1);j++){
				
				// Stops every particle system but leaves the objects active.
				EffClone[i,j].GetComponent<ParticleSystem>().Stop();
				
			}
			
		}
		
	}
	               public void EffFals(){
		}
	public void EffNumFals(int k){

		for(int j=0;j<EffClone.GetLength(1);j++){
			
			EffClone [k, j].SetActive (false);
			
		}

	}

	void SetEff(){
		for(int i=0;i<EffClone.GetLength(0);i++){
			for(int j=0;j<EffClone.GetLength(1);j++){
				// Each copy is made from the prefab of the same kind and parented under EffObj.
				EffClone[i,j]=Instantiate(Eff[i]);
				EffClone[i,j].transform.parent = EffObj.transform;
				EffClone[i,j].SetActive (false);
				
			}
			
		}
		
		
	}

}
