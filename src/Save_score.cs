/*
 * Keeps the reached level number across scenes and sessions: Start reads the stored value or seeds
 * it with 1, and save_progress increments it and writes it back.
 */
using UnityEngine;
public class Save_score : MonoBehaviour
{
	public bool selection_page;
	public int lvl_num =1;

	void Awake()
	{
				DontDestroyOnLoad(transform.gameObject);
	}
		// Use this for initialization
		void Start () {
				
	
				// PlayerPrefs.GetInt returns 0 for a missing key, so 0 means no save exists yet.
				if (PlayerPrefs.GetInt("lvl_num") == 0) {
						Debug.Log("Creating Save");
						assign_vars();

	
				} else {
						load_game();
						Debug.Log("Save Exist");
		
				}
		
		}
		// Update is called once per frame
		void Update () {
		
		}
	
	public void save_progress()
	{
		lvl_num++;
		save_on_android();
	}
	public void load_game()
	{
		lvl_num = PlayerPrefs.GetInt("lvl_num");
	}


	public void assign_vars()
	{
		PlayerPrefs.SetInt("lvl_num",  1);
		
	}
	
	public void save_on_android()
	{
		PlayerPrefs.SetInt("lvl_num",  lvl_num);
	}

}
