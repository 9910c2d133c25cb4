/*
 * Forwards game events to a GoogleAnalyticsV3 component, finding it on the object named GAv3 when
 * none is assigned. At start it opens a session only in the first scene of the build and logs a
 * screen name for each of the three known scenes. The other methods log items and events under
 * fixed categories, with a fixed description and a value of zero.
 */
using UnityEngine;

public class MainAnalytics : MonoBehaviour {
	
	public GoogleAnalyticsV3 componentAnalytics;	
	
	void Start ()
	{
		if(componentAnalytics == null){
    		componentAnalytics = GameObject.Find("GAv3").GetComponent<GoogleAnalyticsV3>();
		} 
        
        if(Application.loadedLevel == 0){
            componentAnalytics.StartSession();
        }
        
        if(Application.loadedLevelName == "MainMenu")
        {
            componentAnalytics.LogScreen("Main Menu");
        }
        
        if(Application.loadedLevelName == "GameMale")
        {
            componentAnalytics.LogScreen("Male stick");
        }
        
        if(Application.loadedLevelName == "GameFemale")
        {
            componentAnalytics.LogScreen("Female stick");
        }
	}
    
    public void BuyRealItems(string transID, string name, string SKU, string category, double price, long quantity)
    {
        componentAnalytics.LogItem(transID, name, SKU, category, price, quantity);
    }
	
	public void BuyAnimation(string _name)
	{
		// The passed name becomes the event action, so events in one category are told apart only
		// by this string.
		componentAnalytics.LogEvent("Animation Category", string.Empty + _name, "Default Description", 0L);
	}
	
	public void BuyItems(string _name)
	{
		componentAnalytics.LogEvent("Items Category", string.Empty + _name, "Default Description", 0L);
	}
    
    public void EventGame(string _name)
    {
        componentAnalytics.LogEvent("Event", string.Empty + _name, "Default Description", 0L);
    }
    
    public void BuyRealPurchase(string _name)
    {
        componentAnalytics.LogEvent("Purchase Category", string.Empty + _name, "Default Description", 0L);    
    }
}
