/*
 * Each OnGUI frame takes the edited text field, packs it through GameCore.PackName, and shows the
 * packed string and its length. It then unpacks the result with GameCore.UnpackName and shows it
 * for comparison against the input.
 */
using UnityEngine;

public class NamePacker : MonoBehaviour
{
	
	
	public Font font;
	
	private string fullName;
	
	
	void Start ()
	{
		// Seeds the field with a preset name so the round trip is visible immediately.
		fullName = TextCNY.LEGENDARY + "????????????????????????H";
	}
	
	void Update ()
	{
		
	}
	
	void OnGUI ()
	{
		
		GUI.skin.textField.font = font;
		GUI.skin.label.font = font;
		
		
		fullName = GUI.TextField(new Rect(0, 0, 400, 50), fullName);
		
		string packedName = PackName(fullName);
		GUI.Label(new Rect(0, 75, 400, 50), packedName);
		
		GUI.Label(new Rect(0, 100, 400, 50), packedName.Length.ToString());
		
		string unpackedName = UnpackName(packedName);
		
		GUI.Label(new Rect(0, 150, 400, 50), unpackedName);
		
	}
	
	
	private string PackName(string name)
	{
		
		return GameCore.PackName(name);
	}
	
	private string UnpackName(string name)
	{
		return GameCore.UnpackName(name);
	}
}
