/*
 * Scrolls the water texture diagonally, its offset growing with elapsed time.
 */
using UnityEngine;

public class movingWater : MonoBehaviour
{
public Renderer waterSurface;

public void Update () 
{
	float curTime = Time.time;
	waterSurface.material.SetTextureOffset ("_MainTex", new Vector2 (curTime * 0.02f, curTime *0.05f) );
}
}
