/*
 * Sends a named message, with this object as the argument, to the object three levels up the
 * hierarchy, or to this object itself if there is none.
 */
using UnityEngine;

public class SendControlMessage : MonoBehaviour {

	void Start () {
	}

	public void Send(string functionName)
	{
		// This needs both a parent and a grandparent. If the grandparent has no parent, ancestor
		// is null and the message falls back to this object.
		Transform ancestor = (transform.parent != null && transform.parent.parent != null) ? transform.parent.parent.parent : null;
		GameObject target = (ancestor != null) ? ancestor.gameObject : null;
		
		bool sendToChildren = false;
		
		// Inactive objects and empty names send nothing.
		if (!gameObject.active || string.IsNullOrEmpty(functionName))
			return;
		
		if (target == null)
			target = gameObject;
		
		if(sendToChildren)
		{
			Transform[] tr = target.GetComponentsInChildren<Transform>();
			
			for (int i=0, imax = tr.Length; i < imax; i++)
			{
				Transform t = tr[i];
				t.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}
}
