/*
 * Runs the menu scene's two pages: a start page with play and more buttons, and a level page with
 * a back button and fifteen level buttons. Start loads the saved progress through saves, makes
 * lvl_num at least 1, hides the loading sprite and restores the page from saves.selection_page. On
 * each frame with a press, Update casts a ray from that page's camera through the mouse position
 * and acts on the name of the collider hit. Play and back flip selection_page and call
 * level_selection_switch, which rewrites the sprite names of both pages. A level button N loads
 * levelN only while lvl_num is at least N.
 */
using UnityEngine;

public class menu_btn : MonoBehaviour {

	
	/// <summary>
	/// False for the start page, true for the level page; it picks the camera and the buttons
	/// Update answers, and level_selection_switch draws from it, so the two must change together.
	/// </summary>
	bool selection_page;
	/// <summary>
	/// Start calls load_game on this with no null check, so it has to be assigned before the first
	/// frame.
	/// </summary>
	public Save_score saves;
	/// <summary>
	/// Public, but each sprite lookup here overwrites it, so it only holds the sprite edited last.
	/// </summary>
	public UISprite yourSprite;
	
	/// <summary>
	/// Scratch holder for the object found last; nothing reads it between the lookups.
	/// </summary>
	GameObject  UI_target;
	void Start()
	{
		// load_game runs before lvl_num and selection_page are read below, so both come from the
		// saved state.
		saves.load_game ();
		// A stored 0 is raised to 1, so the l1 button always passes its lvl_num >= 1 test.
		if (saves.lvl_num == 0) {
						saves.lvl_num = 1;
				}


		// Here a missing loading_sprite is tolerated, unlike the sprites in
		// level_selection_switch, which are used without a check.
		UI_target = GameObject.Find("loading_sprite") ;
		if(UI_target!=null)
		{
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
		}

		
		// Both the field and the sprites follow the saved page, so the menu can open straight on
		// the level page.
		selection_page = saves.selection_page ;
		level_selection_switch();

		
	}
	
	void Update(){
		
		if(!selection_page)
		{
			
			// Found by name every frame: UICamera on the start page, UICamera2 on the level page;
			// if the object is missing, .camera throws here.
			Camera cam = GameObject.Find("UICamera").camera ;
			RaycastHit hit;
			
			Ray ray = cam.ScreenPointToRay(Input.mousePosition) ;
			// The && evaluates GetMouseButtonDown first, so the ray is only cast on a frame with a
			// press.
			if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray ,out hit)){
				
				
				 
				
				// Separate ifs rather than else-if; a hit has one name, so at most one branch
				// runs.
				if (hit.transform.name == "play_btn") {
						Debug.Log ("Working");
						
			
						// Flipping the flag alone would leave the start sprites on screen, hence
						// the redraw right after.
						selection_page = true ;
						level_selection_switch();
				}
				if (hit.transform.name == "more_btn") {
					
					// The first address is opened; only if that call throws is the second one
					// tried.
					try{
						Application.OpenURL("market://search?q=pub:JalbeRex");
					}catch
						{
						Application.OpenURL("https://play.google.com/store/apps/developer?id=JalbeRex");
					}
				}

				
			}		
			
		}else if(selection_page)
		{
			
			Camera cam = GameObject.Find("UICamera2").camera ;
			RaycastHit hit;
			
			Ray ray = cam.ScreenPointToRay(Input.mousePosition) ;
			if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray ,out hit)){
				// Returns to the start page; the same redraw hides every level and lock sprite.
				if(hit.transform.name == "back_btn")
				{
					selection_page = false ;
					level_selection_switch();
				}
				
				// Each button lN loads levelN only when lvl_num >= N: with lvl_num 3, l1 to l3
				// load and l4 to l15 do nothing. show_loading runs first, so the loading sprite is
				// set before LoadLevel replaces the scene.
				if(hit.transform.name=="l1" && saves.lvl_num>=1)
				{
					
					show_loading();
					Application.LoadLevel("level1");
				}
				
				if(hit.transform.name=="l2" && saves.lvl_num>=2 )
				{
					
					
					show_loading();
					Application.LoadLevel("level2");
				}
				if(hit.transform.name=="l3" && saves.lvl_num>=3 )
				{
					
					
					show_loading();
					Application.LoadLevel("level3");
				}
				if(hit.transform.name=="l4" && saves.lvl_num>=4 )
				{
					
					
					show_loading();
					Application.LoadLevel("level4");
				}
				if(hit.transform.name=="l5" && saves.lvl_num>=5 )
				{
					
					
					show_loading();
					Application.LoadLevel("level5");
				}
				if(hit.transform.name=="l6" && saves.lvl_num>=6 )
				{
					
					
					show_loading();
					Application.LoadLevel("level6");
				}
				if(hit.transform.name=="l7" && saves.lvl_num>=7 )
				{
					
					
					show_loading();
					Application.LoadLevel("level7");
				}
				if(hit.transform.name=="l8" && saves.lvl_num>=8 )
				{
					
					
					show_loading();
					Application.LoadLevel("level8");
				}
				if(hit.transform.name=="l9" && saves.lvl_num>=9 )
				{
					
					
					show_loading();
					Application.LoadLevel("level9");
				}
				if(hit.transform.name=="l10" && saves.lvl_num>=10 )
				{
					
					
					show_loading();
					Application.LoadLevel("level10");
				}
				if(hit.transform.name=="l11" && saves.lvl_num>=11 )
				{
					
					
					show_loading();
					Application.LoadLevel("level11");
				}
				if(hit.transform.name=="l12" && saves.lvl_num>=12 )
				{
					
					
					show_loading();
					Application.LoadLevel("level12");
				}
				if(hit.transform.name=="l13" && saves.lvl_num>=13 )
				{
					
					
					show_loading();
					Application.LoadLevel("level13");
				}
				
				if(hit.transform.name=="l14" && saves.lvl_num>=14 )
				{
					
					
					show_loading();
					Application.LoadLevel("level14");
				}
				if(hit.transform.name=="l15" && saves.lvl_num>=15 )
				{
					
					
					show_loading();
					Application.LoadLevel("level15");
				}



				
			}		
		}
		
		
	}
	
	/// <summary>
	/// Shows the loading picture by giving loading_sprite a sprite name; does nothing when that
	/// object is absent.
	/// </summary>
	void show_loading()
	{
		UI_target = GameObject.Find("loading_sprite") ;
		if(UI_target!=null)
		{
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="loading_screen" ;
		}
	}
	
	/// <summary>
	/// Rewrites the sprite names of both pages to match selection_page. Each Find result here is
	/// dereferenced unchecked, so every named sprite object must exist in the scene or the call
	/// throws partway through.
	/// </summary>
	void level_selection_switch()
	{
		if(selection_page)
		{
			
			// Level page: back is shown, while play and more get NONE so they disappear.
			UI_target = GameObject.Find("back_btn_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="btn_back" ;
			
			UI_target = GameObject.Find("play_btn_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("more_btn_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			
			// Level buttons get btn_n1 to btn_n15, whatever lvl_num is; the locks drawn over them
			// mark the closed ones.
			UI_target = GameObject.Find("l1_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="btn_n1" ;
			
			UI_target = GameObject.Find("l2_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="btn_n2" ;
		
			UI_target = GameObject.Find("l3_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="btn_n3" ;
			
			UI_target = GameObject.Find("l4_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="btn_n4" ;
			
			UI_target = GameObject.Find("l5_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="btn_n5" ;
			
			UI_target = GameObject.Find("l6_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="btn_n6" ;
			
			UI_target = GameObject.Find("l7_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="btn_n7" ;
			
			UI_target = GameObject.Find("l8_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="btn_n8" ;
			
			UI_target = GameObject.Find("l9_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="btn_n9" ;
			
			UI_target = GameObject.Find("l10_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="btn_n10" ;
			
			UI_target = GameObject.Find("l11_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="btn_n11" ;
			
			UI_target = GameObject.Find("l12_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="btn_n12" ;
			
			UI_target = GameObject.Find("l13_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="btn_n13" ;
			
			UI_target = GameObject.Find("l14_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="btn_n14" ;
			
			UI_target = GameObject.Find("l15_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="btn_n15" ;
			
			
			// Every lock from lock2 to lock15 is drawn first, then the open ones are cleared
			// below, so the result depends only on lvl_num and not on the previous page.
			UI_target = GameObject.Find("lock2") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="lock_btn" ;
			
			UI_target = GameObject.Find("lock3") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="lock_btn" ;
			
			UI_target = GameObject.Find("lock4") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="lock_btn" ;
			
			UI_target = GameObject.Find("lock5") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="lock_btn" ;
			
			UI_target = GameObject.Find("lock6") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="lock_btn" ;
			
			UI_target = GameObject.Find("lock7") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="lock_btn" ;
			
			
			UI_target = GameObject.Find("lock8") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="lock_btn" ;
			
			UI_target = GameObject.Find("lock9") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="lock_btn" ;
			
			UI_target = GameObject.Find("lock10") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="lock_btn" ;
			
			UI_target = GameObject.Find("lock11") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="lock_btn" ;
			
			UI_target = GameObject.Find("lock12") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="lock_btn" ;
			
			UI_target = GameObject.Find("lock13") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="lock_btn" ;
			
			UI_target = GameObject.Find("lock14") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="lock_btn" ;
			
			UI_target = GameObject.Find("lock15") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="lock_btn" ;
			Debug.Log (saves.lvl_num);
			// Lock N is cleared when lvl_num >= N, the same test Update uses for lN. With lvl_num
			// 4, lock2 to lock4 are cleared and lock5 to lock15 stay lock_btn.
			if(saves.lvl_num>=2)
			{
				
				
				
				
				UI_target = GameObject.Find("lock2") ;
				yourSprite = UI_target.GetComponent<UISprite>() ;
				yourSprite.spriteName="NONE" ;
				
			}
			if(saves.lvl_num>=3)
			{
				
				
				
				
				UI_target = GameObject.Find("lock3") ;
				yourSprite = UI_target.GetComponent<UISprite>() ;
				yourSprite.spriteName="NONE" ;
				
			}
			if(saves.lvl_num>=4)
			{
				
				
				
				
				UI_target = GameObject.Find("lock4") ;
				yourSprite = UI_target.GetComponent<UISprite>() ;
				yourSprite.spriteName="NONE" ;
				
			}
			if(saves.lvl_num>=5)
			{
				
				
				
				
				UI_target = GameObject.Find("lock5") ;
				yourSprite = UI_target.GetComponent<UISprite>() ;
				yourSprite.spriteName="NONE" ;
				
			}
			
		if(saves.lvl_num>=6)
			{
				
				
				
				
				UI_target = GameObject.Find("lock6") ;
				yourSprite = UI_target.GetComponent<UISprite>() ;
				yourSprite.spriteName="NONE" ;
				
			}
			if(saves.lvl_num>=7)
			{
				
				
				
				
				UI_target = GameObject.Find("lock7") ;
				yourSprite = UI_target.GetComponent<UISprite>() ;
				yourSprite.spriteName="NONE" ;
				
			}
			
			
			if(saves.lvl_num>=8)
			{
				
				
				
				
				UI_target = GameObject.Find("lock8") ;
				yourSprite = UI_target.GetComponent<UISprite>() ;
				yourSprite.spriteName="NONE" ;
				
			}
			if(saves.lvl_num>=9)
			{
				
				
				
				
				UI_target = GameObject.Find("lock9") ;
				yourSprite = UI_target.GetComponent<UISprite>() ;
				yourSprite.spriteName="NONE" ;
				
			}
			if(saves.lvl_num>=10)
			{
				
				
				
				
				UI_target = GameObject.Find("lock10") ;
				yourSprite = UI_target.GetComponent<UISprite>() ;
				yourSprite.spriteName="NONE" ;
				
			}
			
		if(saves.lvl_num>=11)
			{
				
				
				
				
				UI_target = GameObject.Find("lock11") ;
				yourSprite = UI_target.GetComponent<UISprite>() ;
				yourSprite.spriteName="NONE" ;
				
			}
			if(saves.lvl_num>=12)
			{
				
				
				
				
				UI_target = GameObject.Find("lock12") ;
				yourSprite = UI_target.GetComponent<UISprite>() ;
				yourSprite.spriteName="NONE" ;
				
			}
			
			
			if(saves.lvl_num>=13)
			{
				
				
				
				
				UI_target = GameObject.Find("lock13") ;
				yourSprite = UI_target.GetComponent<UISprite>() ;
				yourSprite.spriteName="NONE" ;
				
			}
			if(saves.lvl_num>=14)
			{
				
				
				
				
				UI_target = GameObject.Find("lock14") ;
				yourSprite = UI_target.GetComponent<UISprite>() ;
				yourSprite.spriteName="NONE" ;
				
			}

		
			// With lvl_num 15 or more every lock is cleared; a higher number changes nothing
			// further.
			if(saves.lvl_num>=15)
			{
				
				
				
				
				UI_target = GameObject.Find("lock15") ;
				yourSprite = UI_target.GetComponent<UISprite>() ;
				yourSprite.spriteName="NONE" ;
				
			}
			
		}
		else{
			
			// Start page: back is hidden, play and more get their pictures, and every level and
			// lock sprite gets NONE.
			UI_target = GameObject.Find("back_btn_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("play_btn_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="btn_play" ;
			
			UI_target = GameObject.Find("more_btn_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="btn_moregames" ;
			
			
			UI_target = GameObject.Find("l1_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("l2_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("l3_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("l4_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("l5_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("l6_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("l7_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("l8_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("l9_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("l10_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("l11_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("l12_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("l13_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("l14_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("l15_s") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			
			// Locks are hidden here regardless of lvl_num; the level page draws them again on its
			// next switch.
			UI_target = GameObject.Find("lock2") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("lock2") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("lock3") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("lock4") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("lock5") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("lock6") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("lock7") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			
			UI_target = GameObject.Find("lock8") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("lock9") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("lock10") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("lock11") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("lock12") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("lock13") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("lock14") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
			
			UI_target = GameObject.Find("lock15") ;
			yourSprite = UI_target.GetComponent<UISprite>() ;
			yourSprite.spriteName="NONE" ;
		}
		
	}

}
