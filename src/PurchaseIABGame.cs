/*
 * Runs in-app billing through OpenIAB for the Google store and keeps the IManager's purchase flags
 * and PlayerPrefs in step with it. Awake subscribes the handlers; Start then finds the IManager
 * and MainAnalytics, maps the ten SKUs and initialises OpenIAB. When billing is supported, the
 * inventory is queried, and each flag is set from the store's purchases or from a stored
 * PlayerPrefs value of 1. A purchase started from the UI comes back through OnPurchaseSucceded,
 * which sets the flag, reports it to analytics and saves it. Any owned SKU also sets sku_no_ads.
 */
using OnePF;
using UnityEngine;

public class PurchaseIABGame : MonoBehaviour {
	
	/// <summary>
	/// These are the store product ids. The same strings are mapped, queried and matched in the
	/// switch, and each constant's identifier is also used as its PlayerPrefs key.
	/// </summary>
	public const string sku_no_ads = "no_ads";
    public const string sku_tap_100 = "tap_100";
    public const string sku_tap_500 = "tap_500";
	public const string sku_all_inclusive = "all_inclusive";
	public const string sku_upgrade_octopus = "upgrade_octopus";
	public const string sku_upgrade_brain = "upgrade_brain";
	public const string sku_upgrade_dog = "upgrade_dog";
	/// <summary>
	/// The id sent to the store is upgrade_gnom, while the flag and the PlayerPrefs key use
	/// sku_upgrade_gnome.
	/// </summary>
	public const string sku_upgrade_gnome = "upgrade_gnom";
	public const string sku_upgrade_red_heel = "upgrade_red_heel";
	public const string sku_upgrade_sign = "upgrade_sign";

	/// <summary>
	/// Public key for the Google store, registered with OpenIAB in Start; because the field is
	/// public, a value set on the component in the editor replaces this one.
	/// </summary>
	public string GoogleApi = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
    

    /// <summary>
    /// Receives the purchase flags that the handlers below write.
    /// </summary>
    private IManager _iManager;
    private MainAnalytics _mAnalytics;

	// Use this for initialization
	void Start () {
		
        // Start throws if no object carries the MainCamera or GameController tag, and the
        // components found here are what every purchase handler writes to.
        _iManager = GameObject.FindWithTag("MainCamera").GetComponent<IManager>();
        _mAnalytics = GameObject.FindWithTag("GameController").GetComponent<MainAnalytics>();
        
		// Each SKU maps to the same id on the Google store, so one string serves both the game and
		// the store.
		OpenIAB.mapSku(sku_no_ads, OpenIAB_Android.STORE_GOOGLE, sku_no_ads);
        OpenIAB.mapSku(sku_tap_100, OpenIAB_Android.STORE_GOOGLE, sku_tap_100);
        OpenIAB.mapSku(sku_tap_500, OpenIAB_Android.STORE_GOOGLE, sku_tap_500);
        OpenIAB.mapSku(sku_all_inclusive, OpenIAB_Android.STORE_GOOGLE, sku_all_inclusive);
        OpenIAB.mapSku(sku_upgrade_octopus, OpenIAB_Android.STORE_GOOGLE, sku_upgrade_octopus);
        OpenIAB.mapSku(sku_upgrade_brain, OpenIAB_Android.STORE_GOOGLE, sku_upgrade_brain);
        OpenIAB.mapSku(sku_upgrade_gnome, OpenIAB_Android.STORE_GOOGLE, sku_upgrade_gnome);
        OpenIAB.mapSku(sku_upgrade_dog, OpenIAB_Android.STORE_GOOGLE, sku_upgrade_dog);
        OpenIAB.mapSku(sku_upgrade_red_heel, OpenIAB_Android.STORE_GOOGLE, sku_upgrade_red_heel);
        OpenIAB.mapSku(sku_upgrade_sign, OpenIAB_Android.STORE_GOOGLE, sku_upgrade_sign);
		
		// OpenIAB is initialised only after all ten SKUs are mapped and the store key is added.
		Options options = new Options();
        options.storeKeys.Add(OpenIAB_Android.STORE_GOOGLE, GoogleApi);
        OpenIAB.init(options);
	}
    
    /// <summary>
    /// Unity calls Awake before Start, so the handlers are subscribed before Start initialises
    /// OpenIAB and before any billing event that initialisation raises.
    /// </summary>
    void Awake()
    {
        // Subscribing to billing events   
        OpenIABEventManager.billingSupportedEvent += OnBillingSupported;
        OpenIABEventManager.billingNotSupportedEvent += OnBillingNotSupported;
        OpenIABEventManager.queryInventorySucceededEvent += OnQueryInventorySucceeded;
        OpenIABEventManager.queryInventoryFailedEvent += OnQueryInventoryFailed;
        OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceded;
        OpenIABEventManager.purchaseFailedEvent += OnPurchaseFailed;
        OpenIABEventManager.consumePurchaseSucceededEvent += OnConsumePurchaseSucceeded;
        OpenIABEventManager.consumePurchaseFailedEvent += OnConsumePurchaseFailed;
        OpenIABEventManager.transactionRestoredEvent += OnTransactionRestored;
        OpenIABEventManager.restoreSucceededEvent += OnRestoreSucceeded;
        OpenIABEventManager.restoreFailedEvent += OnRestoreFailed;
    }

    // Update is called once per frame
    void Update () {
		
	}
    
    /// <summary>
    /// A failed query changes no flag and reads no PlayerPrefs, so ownership stays as it was until
    /// a later query or purchase.
    /// </summary>
    void OnQueryInventoryFailed(string error)
    {
    }

    #region Billing Event Handlers
    private bool VerifyDeveloperPayload(string developerPayload) {
        // All purchases are treated as valid.
        return true;
    }
    
    /// <summary>
    /// For a known SKU, this sets its IManager flag, reports the SKU through BuyRealPurchase and
    /// saves 1 under the PlayerPrefs key named like its constant. Every case except no_ads also
    /// sets sku_no_ads. For example, tap_500 sets sku_tap_500 and sku_no_ads, logs a purchase event
    /// for tap_500 and stores sku_tap_500 = 1.
    /// </summary>
    void OnPurchaseSucceded(Purchase purchase)
    {
		Debug.Log("Purchase succeded: " + purchase.Sku + "; Payload: " + purchase.DeveloperPayload);
        if (!VerifyDeveloperPayload(purchase.DeveloperPayload)) {
            return;
        }
		
        // Matching is on the store id. An id not among the ten constants only logs a warning and
        // changes no flag or saved value.
        switch (purchase.Sku) {
        case sku_no_ads:
            _iManager.sku_no_ads = true;
			_mAnalytics.BuyRealPurchase(sku_no_ads);	
			// This is saved so the next inventory query can restore the flag from PlayerPrefs even
			// when the store does not report the purchase.
			PlayerPrefs.SetInt("sku_no_ads", 1);
           
            break;   
		case sku_tap_100:
            _iManager.sku_tap_100 = true;
            _iManager.sku_no_ads = true;
			_mAnalytics.BuyRealPurchase(sku_tap_100);	
			PlayerPrefs.SetInt("sku_tap_100", 1);
            break;        
		case sku_tap_500:
            _iManager.sku_tap_500 = true;
            _iManager.sku_no_ads = true;
			_mAnalytics.BuyRealPurchase(sku_tap_500);
			PlayerPrefs.SetInt("sku_tap_500", 1);
            break;   
		case sku_all_inclusive:
            _iManager.sku_all_inclusive = true;
            _iManager.sku_no_ads = true;
			_mAnalytics.BuyRealPurchase(sku_all_inclusive);	
			PlayerPrefs.SetInt("sku_all_inclusive", 1);
            break;   
		case sku_upgrade_octopus:
            _iManager.sku_upgrade_octopus = true;
            _iManager.sku_no_ads = true;
			_mAnalytics.BuyRealPurchase(sku_upgrade_octopus);	
			PlayerPrefs.SetInt("sku_upgrade_octopus", 1);
            break;  
		case sku_upgrade_brain:
            _iManager.sku_upgrade_brain = true;
            _iManager.sku_no_ads = true;
			_mAnalytics.BuyRealPurchase(sku_upgrade_brain);	
			PlayerPrefs.SetInt("sku_upgrade_brain", 1);
            break;
		case sku_upgrade_gnome:
            _iManager.sku_upgrade_gnome = true;
            _iManager.sku_no_ads = true;
			_mAnalytics.BuyRealPurchase(sku_upgrade_gnome);	
			PlayerPrefs.SetInt("sku_upgrade_gnome", 1);
            break;
		case sku_upgrade_dog:
            _iManager.sku_upgrade_dog = true;
            _iManager.sku_no_ads = true;
			_mAnalytics.BuyRealPurchase(sku_upgrade_dog);	
			PlayerPrefs.SetInt("sku_upgrade_dog", 1);
            break;
		case sku_upgrade_red_heel:
            _iManager.sku_upgrade_red_heel = true;
            _iManager.sku_no_ads = true;
			_mAnalytics.BuyRealPurchase(sku_upgrade_red_heel);	
			PlayerPrefs.SetInt("sku_upgrade_red_heel", 1);
            break;
		case sku_upgrade_sign:
            _iManager.sku_upgrade_sign = true;
            _iManager.sku_no_ads = true;
			_mAnalytics.BuyRealPurchase(sku_upgrade_sign);	
			PlayerPrefs.SetInt("sku_upgrade_sign", 1);
            break;
        default:
            Debug.LogWarning("Unknown SKU: " + purchase.Sku);
            break;
        }
       
    }

    /// <summary>
    /// Each of the ten SKUs goes through two steps. First its flag is set from whether the store
    /// inventory holds a purchase; then it is raised to true if PlayerPrefs stores 1 under its key.
    /// The saved value can only add ownership, never remove it. For example, if the store lacks
    /// tap_100 but PlayerPrefs holds sku_tap_100 = 1, sku_tap_100 ends true and sku_no_ads is set
    /// too.
    /// </summary>
    void OnQueryInventorySucceeded(Inventory inventory)
    {
		Debug.Log("Query inventory succeeded: " + inventory);
        var premPurchase = inventory.GetPurchase(sku_no_ads);
        // A null purchase means the store inventory holds none of that SKU.
        bool premPurchased = premPurchase != null && VerifyDeveloperPayload(premPurchase.DeveloperPayload);
        // no_ads is only ever set to true in this method, so a flag that is already true stays
        // true when the store holds no such purchase.
        if(premPurchased) _iManager.sku_no_ads = premPurchased; 
		if(PlayerPrefs.HasKey("sku_no_ads"))
		{
			if(PlayerPrefs.GetInt("sku_no_ads") == 1)
			{
				_iManager.sku_no_ads = true;
			}
		}
        
        var sku_tap_100_Purchase = inventory.GetPurchase(sku_tap_100);
        bool sku_tap_100Purchased = sku_tap_100_Purchase != null && VerifyDeveloperPayload(sku_tap_100_Purchase.DeveloperPayload);
        // This is assigned outright, so a true flag is cleared when the store holds no purchase,
        // unless the PlayerPrefs check just below sets it again.
        _iManager.sku_tap_100 = sku_tap_100Purchased;      
        if(sku_tap_100Purchased) _iManager.sku_no_ads = true;
		if(PlayerPrefs.HasKey("sku_tap_100"))
		{
			if(PlayerPrefs.GetInt("sku_tap_100") == 1)
			{
				_iManager.sku_tap_100 = true;
                _iManager.sku_no_ads = true;
			}
		}
		
        var sku_tap_500_Purchase = inventory.GetPurchase(sku_tap_500);
        bool sku_tap_500Purchased = sku_tap_500_Purchase != null && VerifyDeveloperPayload(sku_tap_500_Purchase.DeveloperPayload);
        _iManager.sku_tap_500 = sku_tap_500Purchased; 
        if(sku_tap_500Purchased) _iManager.sku_no_ads = true;
		if(PlayerPrefs.HasKey("sku_tap_500"))
		{
			if(PlayerPrefs.GetInt("sku_tap_500") == 1)
			{
				_iManager.sku_tap_500 = true;
                _iManager.sku_no_ads = true;
			}
		}
        
        var sku_all_inclusive_Purchase = inventory.GetPurchase(sku_all_inclusive);
        bool sku_all_inclusivePurchased = sku_all_inclusive_Purchase != null && VerifyDeveloperPayload(sku_all_inclusive_Purchase.DeveloperPayload);
        _iManager.sku_all_inclusive = sku_all_inclusivePurchased;  
        if(sku_all_inclusivePurchased) _iManager.sku_no_ads = true;
		if(PlayerPrefs.HasKey("sku_all_inclusive"))
		{
			if(PlayerPrefs.GetInt("sku_all_inclusive") == 1)
			{
				_iManager.sku_all_inclusive = true;
                _iManager.sku_no_ads = true;
			}
		}
        
        var sku_upgrade_dog_Purchase = inventory.GetPurchase(sku_upgrade_dog);
        bool sku_upgrade_dogPurchased = sku_upgrade_dog_Purchase != null && VerifyDeveloperPayload(sku_upgrade_dog_Purchase.DeveloperPayload);
        _iManager.sku_upgrade_dog = sku_upgrade_dogPurchased; 
        if(sku_upgrade_dogPurchased) _iManager.sku_no_ads = true;
		if(PlayerPrefs.HasKey("sku_upgrade_dog"))
		{
			if(PlayerPrefs.GetInt("sku_upgrade_dog") == 1)
			{
				_iManager.sku_upgrade_dog = true;
                _iManager.sku_no_ads = true;
			}
		}
        
        var sku_upgrade_sign_Purchase = inventory.GetPurchase(sku_upgrade_sign);
        bool sku_upgrade_signPurchased = sku_upgrade_sign_Purchase != null && VerifyDeveloperPayload(sku_upgrade_sign_Purchase.DeveloperPayload);
        _iManager.sku_upgrade_sign = sku_upgrade_signPurchased; 
        if(sku_upgrade_signPurchased) _iManager.sku_no_ads = true;
		if(PlayerPrefs.HasKey("sku_upgrade_sign"))
		{
			if(PlayerPrefs.GetInt("sku_upgrade_sign") == 1)
			{
				_iManager.sku_upgrade_sign = true;
                _iManager.sku_no_ads = true;
			}
		}
        
        var sku_upgrade_brain_Purchase = inventory.GetPurchase(sku_upgrade_brain);
        bool sku_upgrade_brainPurchased = sku_upgrade_brain_Purchase != null && VerifyDeveloperPayload(sku_upgrade_brain_Purchase.DeveloperPayload);
        _iManager.sku_upgrade_brain = sku_upgrade_brainPurchased; 
        if(sku_upgrade_brainPurchased) _iManager.sku_no_ads = true;
		if(PlayerPrefs.HasKey("sku_upgrade_brain"))
		{
			if(PlayerPrefs.GetInt("sku_upgrade_brain") == 1)
			{
				_iManager.sku_upgrade_brain = true;
                _iManager.sku_no_ads = true;
			}
		}
        
        var sku_upgrade_brain_Purchase1 = inventory.GetPurchase(sku_upgrade_brain);
        bool sku_upgrade_brainPurchased1 = sku_upgrade_brain_Purchase1 != null && VerifyDeveloperPayload(sku_upgrade_brain_Purchase1.DeveloperPayload);
        _iManager.sku_upgrade_brain = sku_upgrade_brainPurchased1; 
        if(sku_upgrade_brainPurchased1) _iManager.sku_no_ads = true;
		if(PlayerPrefs.HasKey("sku_upgrade_brain"))
		{
			if(PlayerPrefs.GetInt("sku_upgrade_brain") == 1)
			{
				_iManager.sku_upgrade_brain = true;
                _iManager.sku_no_ads = true;
			}
		}
        
        var sku_upgrade_octopus_Purchase = inventory.GetPurchase(sku_upgrade_octopus);
        bool sku_upgrade_octopusPurchased = sku_upgrade_octopus_Purchase != null && VerifyDeveloperPayload(sku_upgrade_octopus_Purchase.DeveloperPayload);
        _iManager.sku_upgrade_octopus = sku_upgrade_octopusPurchased; 
        if(sku_upgrade_octopusPurchased) _iManager.sku_no_ads = true;
		if(PlayerPrefs.HasKey("sku_upgrade_octopus"))
		{
			if(PlayerPrefs.GetInt("sku_upgrade_octopus") == 1)
			{
				_iManager.sku_upgrade_octopus = true;
                _iManager.sku_no_ads = true;
			}
		}
            
        var sku_upgrade_red_heel_Purchase = inventory.GetPurchase(sku_upgrade_red_heel);
        bool sku_upgrade_red_heelPurchased = sku_upgrade_red_heel_Purchase != null && VerifyDeveloperPayload(sku_upgrade_red_heel_Purchase.DeveloperPayload);
        _iManager.sku_upgrade_red_heel = sku_upgrade_red_heelPurchased; 
        if(sku_upgrade_red_heelPurchased) _iManager.sku_no_ads = true;
		if(PlayerPrefs.HasKey("sku_upgrade_red_heel"))
		{
			if(PlayerPrefs.GetInt("sku_upgrade_red_heel") == 1)
			{
				_iManager.sku_upgrade_red_heel = true;
                _iManager.sku_no_ads = true;
			}
		}
        
        // The store is asked for upgrade_gnom, but PlayerPrefs is read under sku_upgrade_gnome,
        // the key that OnPurchaseSucceded writes.
        var sku_upgrade_gnome_Purchase = inventory.GetPurchase(sku_upgrade_gnome);
        bool sku_upgrade_gnomePurchased = sku_upgrade_gnome_Purchase != null && VerifyDeveloperPayload(sku_upgrade_gnome_Purchase.DeveloperPayload);
        _iManager.sku_upgrade_gnome = sku_upgrade_gnomePurchased;   
        if(sku_upgrade_gnomePurchased) _iManager.sku_no_ads = true;
		if(PlayerPrefs.HasKey("sku_upgrade_gnome"))
		{
			if(PlayerPrefs.GetInt("sku_upgrade_gnome") == 1)
			{
				_iManager.sku_upgrade_gnome = true;
                _iManager.sku_no_ads = true;
			}
		}
    }
    #endregion

    #region User Interface Event Handlers
    /// <summary>
    /// _name must be one of the store ids above. The purchase is started with an empty developer
    /// payload, and its outcome arrives later through OnPurchaseSucceded or OnPurchaseFailed. The
    /// click sound needs an AudioManager on this same object.
    /// </summary>
    public void PurchaseOpen(string _name)
    {
		OpenIAB.purchaseProduct(_name, string.Empty);
        GetComponent<AudioManager>().PlaySndClick(); 
    }
    #endregion

    #region All loggers
    /// <summary>
    /// This is the only place the inventory is queried, so owned flags are restored from the store
    /// only after billing reports support. The query lists all ten SKUs, and its result arrives in
    /// OnQueryInventorySucceeded or OnQueryInventoryFailed.
    /// </summary>
    void OnBillingSupported()
    {
		Debug.Log("Billing is supported");
        OpenIAB.queryInventory(new string[] {
            sku_no_ads,
			sku_tap_100,
			sku_tap_500,
            sku_all_inclusive,
			sku_upgrade_octopus,
			sku_upgrade_brain,
			sku_upgrade_gnome,
			sku_upgrade_dog,
			sku_upgrade_red_heel, 
			sku_upgrade_sign
        });
    }

    void OnBillingNotSupported(string error)
    {
        Debug.Log("Billing not supported: " + error);
    }

    /// <summary>
    /// Only the message is logged; errorCode is not used, and no flag or saved value changes.
    /// </summary>
    void OnPurchaseFailed(int errorCode, string error)
    {
        Debug.Log("Purchase failed: " + error);
    }

    void OnConsumePurchaseSucceeded(Purchase purchase)
    {
        Debug.Log("Consume purchase succeded: " + purchase);
    }

    void OnConsumePurchaseFailed(string error)
    {
        Debug.Log("Consume purchase failed: " + error);
    }

    /// <summary>
    /// This only logs the SKU; flags are set from the inventory query, not from this event.
    /// </summary>
    void OnTransactionRestored(string sku)
    {
        Debug.Log("Transaction restored: " + sku);
    }

    void OnRestoreSucceeded()
    {
        Debug.Log("Transactions restored successfully");
    }

    void OnRestoreFailed(string error)
    {
        Debug.Log("Transaction restore failed: " + error);
    }
    #endregion
}
