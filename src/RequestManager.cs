using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
public class RequestManager
{
	/// <summary>
	/// While true, every B button draws in the disabled style and reports no click.
	/// </summary>
	public static bool waiting;

	// Draws a button, disabled style when not enabled
	static bool Button( Rect position, GUIContent content, bool enabled )
	{
		if( enabled )
			return GUI.Button( position, content );
		
		// Still drawn so the layout does not shift, but a click is ignored.
		GUI.Button( position, content, GUI.skin.customStyles[ 10 ] );
		return false;
	}
	// Overloaded button value
	static bool Button( Rect position, string content, bool enabled )
	{
		if( enabled )
			return GUI.Button( position, content );
		
		GUI.Button( position, content, GUI.skin.customStyles[ 10 ] );
		return false;
	}
	// Checks for button click
	public static bool B( Rect position, GUIContent content )
	{
		return Button( position, content, !waiting );
	}
	// button string overload
	public static bool B( Rect position, string content )
	{
		return Button( position, content, !waiting );
	}
}
