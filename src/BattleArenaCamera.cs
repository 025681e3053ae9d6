/*
 * Moves an icon toward a target after a countdown, keeps a battle camera framed on two fleets, and
 * draws five card buttons and a deck box in scaled GUI space. Each frame, Update puts theirFleet
 * at battleRange along x from myFleet and then places the camera relative to both fleets.
 */
using UnityEngine;

public class EnergyBall
{
	public Vector2 position;
	public float delay;
	
	public Vector2 destination;
	
	public EnergyBall()
	{
	}
	
	public bool Move()
	{
		delay-=Time.deltaTime;
		if(delay<=0)
		{
			// After the delay runs out, each call covers a tenth of the remaining gap. For
			// example, from 0 toward 100 the position goes to 10 and then 19. Move returns true
			// once the ball is within 16 units.
			position = position*0.9f+destination*0.1f;
		}
		return (position-destination).magnitude<16;
	}
	
	public void Draw()
	{
		GUI.DrawTexture(new Rect(position.x-24,position.y-24,48,48),GameCore.inst.mainIcons[28]);
	}
}

public class BattleArenaCamera : MonoBehaviour 
{
	
	public Transform myFleet;
	public Transform theirFleet;
	public int battleRange=150;
	
	public int a1 = 35;
	public int a2 = 40;
	public float s = 0.4f;
	
	public BattleArenaCamera()
	{
	}
	
	// Use this for initialization
	void Start () 
	{

		
	}
	
	// Update is called once per frame
	void Update () 
	{
		theirFleet.position=myFleet.position+new Vector3(battleRange,0,0);

		// The midpoint is weighted two thirds toward myFleet. With fleets at 0 and 150, midPoint
		// is 50 and dist is 150, so the camera backs off 60 along its new facing and then rises
		// 50.
		Vector3 midPoint = (myFleet.position*2+theirFleet.position)/3;
		float dist = (myFleet.position-theirFleet.position).magnitude;
		transform.position = midPoint;
		transform.Translate(Vector3.back*dist);
		
		Quaternion oldRotation = transform.rotation;
		
		transform.position = midPoint;
		transform.LookAt(theirFleet.position);
		transform.Rotate(Vector3.up,a1);
		transform.Rotate(Vector3.right,a2);
		
		// Slerp by deltaTime turns only part of the way toward the new facing each frame, so the
		// view eases round instead of snapping.
		transform.rotation = Quaternion.Slerp(oldRotation,transform.rotation,Time.deltaTime);
		
		transform.position = midPoint;
		transform.Translate(Vector3.back*dist*s);
		
		transform.position = transform.position+new Vector3(0,50,0);

	}

	void OnGUI()
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,GameCore.guiScaling);
		int x1,y1,size;
		
		int tsize = GameCore.originalHeight/5;
		// Size is the smaller of a fifth of the height and a seventh of the width, so five stacked
		// cards fill the left column from the bottom up.
		if(tsize > GameCore.originalWidth/7)
		{
			tsize = GameCore.originalWidth/7;
		}
		
		size = tsize;
		x1 = 0;
		y1 = GameCore.originalHeight-(tsize*5);
		
		
		for(int i =0; i < 5; i ++)
		{
			GUI.Button(new Rect(x1,y1,size,size),"CARD "+i);
			y1+=tsize;
		}
		
		x1+=size;
		y1 = GameCore.originalHeight-tsize;
		
		GUI.Box(new Rect(x1,y1,size,size),"DECK");
	}
}
