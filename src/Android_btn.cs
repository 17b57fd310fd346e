/*
 * Logs which driving control was pressed or clicked, choosing the message by the numeric btn_type
 * set on each button.
 */
using UnityEngine;

public class Android_btn : MonoBehaviour {

	public float btn_type;
	void OnPress()
	{
		
		if(btn_type==0f)
		{
			
			Debug.Log("Gas");
		}
		
		
		if(btn_type==1f)
		{
			
			Debug.Log("breaks");
		}
		
		if(btn_type==2f)
		{
			
			

		}
		if(btn_type==3f)
		{	
			
			
			Debug.Log("Steering Left");
			
		}
		
	}
	
	void OnClick()
	{
		if(btn_type==0f){
			
			Debug.Log("Gas_done");
		}
		
	}
}
