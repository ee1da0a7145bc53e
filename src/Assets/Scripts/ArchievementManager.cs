/*
 * Shows achievement progress: on enable it counts entries whose Arch_DB.Fin value is 1 to fill the
 * percent label, count label and slider, then sums count to show or hide a badge. Arch_Get
 * advances one unfinished entry; the last two methods open the game service boards.
 */
using UnityEngine;

public class ArchievementManager : MonoBehaviour
{
    public GameObject counter;
    public UILabel counter_label;

    public Archievement[] Arch;
    public int[] count;
    public int ADDcount;

    public UISlider All_slider;
    public UILabel All_per_label;
    public UILabel All_count_label;

    public void CountUpdate ()
    {
        ADDcount = 0;
        for (int i = 0; i < count.Length; i++)
        {
            ADDcount += count[i];
        }

        if (ADDcount > 0)
        {
            SoundManager.me.Possible();
            counter_label.text = string.Format("{0}", ADDcount);
            // Switching off then on re-runs the badge's OnEnable handlers even when it is already
            // shown.
            counter.SetActive(false);
            counter.SetActive(true);
        }
        else
        {
            counter.SetActive(false);
        }
    }

	public void OnEnable ()
	{
		LabelUpdate ();
        CountUpdate();
	}

	public void LabelUpdate ()
	{
		float finished = 0;
		float Archcount = Arch.Length;
		for (int j = 0; j < Archcount; j++) {
			if (Arch_DB.Fin [j] == 1)
				finished++;
		}

		// For example, 3 of 4 finished gives "75.0%", "3/4" and a slider value of 0.75.
		All_per_label.text = string.Format ("{0:N1}%", finished * 100f / Archcount);

		All_count_label.text = string.Format ("{0}/{1}", finished, Archcount);

		All_slider.value = finished / Archcount;
	}

	public void Arch_Get (int CategoryNumber)
	{
		// One index selects both the Arch_DB slots and the Arch entry, so they must line up;
		// finished entries stay unchanged.
		if (Arch_DB.Fin [CategoryNumber] == 0)
        {
			Arch_DB.Now_Number [CategoryNumber]++;
			Arch [CategoryNumber].CheckUpdate ();
		}
	}

    public void GoLeaderBoard ()
    {
        UM_GameService.me.Show_Board();
    }
    public void GoArch ()
    {
        UM_GameService.me.Show_Arch();
    }
}
