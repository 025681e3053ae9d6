/*
 * Shows a floating damage number or effect text above a world position. The text rises and fades
 * over time, and its position is projected from world space into the scaled GUI space.
 */
using UnityEngine;

public class DamageRenderer : MonoBehaviour 
{
	public int damageDealt;
	public string effectText;
	
	private float oy;
	private float time = 4;
	
	public DamageRenderer ()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		time-=Time.deltaTime;
		oy-=Time.deltaTime*25;
	}
	
	void OnGUI()
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,GameCore.guiScaling);

		GUI.skin = GameCore.inst.skin;
		string text = "-"+damageDealt;
		
		if(damageDealt>0)
		{
			GameCore.setFont(48);
		}
		else 
		{
			text = effectText;
			GameCore.setFont(24);
		}
		
		Vector3 screenPos = BattleArena.inst.cam.WorldToScreenPoint(transform.position);
		
		
		// The screen position is converted to the original GUI resolution, and y is flipped
		// because screen space starts at the bottom while GUI space starts at the top.
		float cx = screenPos.x*GameCore.originalWidth/Screen.width;
		float cy = (Screen.height-screenPos.y)*GameCore.originalHeight/Screen.height;
		float x1 = cx-200;

		// The 400-wide label is clamped so that it stays inside the screen width.
		if(x1<0)
			x1=0;
		if(x1>GameCore.originalWidth-400)
			x1=GameCore.originalWidth-400;
		
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;

		// Alpha starts at 1, falls to 0.5 after 4 seconds and reaches 0 after 8 seconds.
		GUI.color = new Color(0,0,0,(time/8)+0.5f);
		GUI.Label(new Rect(x1+1,cy-40+oy+1,400,80),text);
		GUI.color = new Color(1,1,1,(time/8)+0.5f);
		GUI.Label(new Rect(x1,cy-40+oy,400,80),text);
	}
}
