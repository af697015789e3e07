/*
 * On each enable, shows an unlocked or locked marker for each of one mission's levels, based on
 * the saved unlock count. The current mission gets the remainder, later missions get none, and
 * earlier ones get all.
 */
using UnityEngine;

public class level_selection_locking : MonoBehaviour
{
	public int mission_selected;

	public GameObject [] unlocked_levels;

	public GameObject [] locked_levels;

	int levels_unlocked = 1;

	void OnEnable ()
	{
		levels_unlocked = game_data.Instance.get_level_no ();
        
		int levels_open;
		if ((levels_unlocked / mission_sel_locking.levels_in_mission) == mission_selected) {
			levels_open = levels_unlocked % mission_sel_locking.levels_in_mission;
		} else if ((levels_unlocked / mission_sel_locking.levels_in_mission) < mission_selected) {
			levels_open = 0;
		} else {
			levels_open = levels_unlocked;
		}

		// Indices run from 1, so each array needs levels_in_mission + 1 entries; exactly one
		// marker of each pair is active.
		for (int i=1; i<=mission_sel_locking.levels_in_mission; i++) {
			if (i <= levels_open) {
				unlocked_levels [i].SetActive (true);
			} else {
				unlocked_levels [i].SetActive (false);
			}
            
		
			if (i > levels_open) {
				locked_levels [i].SetActive (true);
                
			} else {
				locked_levels [i].SetActive (false);
			}
		}
	}
}
