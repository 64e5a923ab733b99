/*
 * Makes a group of tabs mutually exclusive. Pressing a closed tab activates and positions its
 * content and swaps its open/closed markers. It also closes each active tab in OtherTab by moving
 * its panels to AwayPosition. Tab_1 opens itself at Start and controls X_Purchase.
 */
using UnityEngine;

public class Tab : MonoBehaviour {

	public GameObject Open;
	public GameObject Close;
	public GameObject Inside; 
	public GameObject Inside_2;
	public GameObject[] OtherTab;

	public bool tabIsOpen;

	/// <summary>
	/// Off-screen spot for the content of closed tabs.
	/// </summary>
	Vector3 AwayPosition = new Vector3(-1500f, 190f, 0f);

	public Vector3 OpenPosition_Inside;
	public Vector3 OpenPosition_Inside2;

	void Start()
	{
		if(name == "Tab_1")PressTab();
	}

	public void PressTab()
	{
		if(!tabIsOpen)
		{
			NGUITools.SetActive(Inside, true);

			NGUITools.SetActive(Open, true);
			NGUITools.SetActive(Close, false);

			tabIsOpen = true;

			Inside.GetComponent<UIScrollView>().enabled = true;


			Inside.transform.localPosition = OpenPosition_Inside;
			Inside.GetComponent<UIPanel>().clipOffset = new Vector2(0f, -26f);

			Inside_2.transform.localPosition = OpenPosition_Inside2;


			// Nudges the bar by 0.001, e.g. 0.4 to 0.401, and takes the step back if it reaches 1.
			Inside_2.GetComponent<UIScrollBar>().value = Inside_2.GetComponent<UIScrollBar>().value + 0.001f;
			if(Inside_2.GetComponent<UIScrollBar>().value >= 1f)
			{
				Inside_2.GetComponent<UIScrollBar>().value = Inside_2.GetComponent<UIScrollBar>().value - 0.001f;
			} 

			foreach(GameObject Other in OtherTab)
			{
				if(Other.activeSelf)
				{
					Tab OtherScrip = Other.GetComponent<Tab>();

					NGUITools.SetActive(OtherScrip.Open, false);
					NGUITools.SetActive(OtherScrip.Close, true);

					OtherScrip.tabIsOpen = false;

					OtherScrip.Inside.GetComponent<UIScrollView>().enabled = false;


					OtherScrip.Inside.transform.localPosition = AwayPosition;
					OtherScrip.Inside_2.transform.localPosition = AwayPosition;

					// Only Inside is deactivated; Inside_2 stays active at AwayPosition.
					NGUITools.SetActive(OtherScrip.Inside, false);
				} 
			} 

			// X_Purchase shows on Tab_1 once Unit_1's level exceeds 10 and hides when another tab
			// opens.
			if( name == "Tab_1" && !Game_Statistic.GS.X_Purchase.activeSelf && Game_Statistic.GS.Unit_1.Level > 10)
			{
				NGUITools.SetActive(Game_Statistic.GS.X_Purchase, true);
			} 
			else
			{
				if( name != "Tab_1" && Game_Statistic.GS.X_Purchase.activeSelf)NGUITools.SetActive(Game_Statistic.GS.X_Purchase, false);
			} 
		}
	
	}
}
