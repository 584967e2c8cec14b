/*
 * Runs the vehicle selection screen. exnumber picks one of two vehicles, the free yellow one (1)
 * or the red one (2) priced at 5000, and Update redraws the models, price and buy button from it
 * every frame. Taps are matched by collider name: left and right step exnumber within 1 and 2, buy
 * spends saved Cash and records the red truck as owned in PlayerPrefs, and select loads the next
 * scene. On Android it also sets up a Java exit dialog at start and goes back one scene on Escape.
 */
using UnityEngine;

public class excavatorselectionscript : MonoBehaviour {
    /// <summary>
    /// Read by shift.Start; the left button sets it true and the right button sets it false, so it
    /// records which arrow was pressed last.
    /// </summary>
    public static bool selection = false;
    Ray ray;
    RaycastHit hit;
    private int exnumber;
    public TextMesh price;
    public TextMesh cash;
    public GameObject red;
    public GameObject yellow;
  
    public GameObject buy;
    public GameObject cashdialog;
    public GameObject Okbutton;
    public GameObject yelowbusbar;
    public GameObject whitebusbar;
     AndroidJavaClass exitClass;
     AndroidJavaObject exitClassObject;
	// Use this for initialization
    public GameObject t;
    public Material mat1;
    public Material mat2;
    public Material[] materials;
    bool isChanged;
	void Start () {

        if (Application.platform == RuntimePlatform.Android)
        {
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");

        }
        AudioListener.volume = 1f;
        selection = false;
        exnumber = 1;
        print(PlayerPrefs.GetInt("Cash"));
        cash.text = PlayerPrefs.GetInt("Cash") + "$";
       
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                // On Android, Escape goes back one scene in build order; on other platforms it
                // does nothing.
                Application.LoadLevel(Application.loadedLevel - 1);
            }
        }
        // Return swaps element 44 of materials between mat1 and mat2, so the array needs at least
        // 45 entries.
        if (Input.GetKeyDown(KeyCode.Return))
        {
            if (isChanged)
            {
                materials[44] = mat1;
                isChanged = !isChanged;
            }
            else
            {
                materials[44] = mat2;
                isChanged = !isChanged;
            }
        }
        // "choice" is written as 1 every frame, whatever exnumber is, so VehicleController keeps
        // exc[1] active in the next scene.
        PlayerPrefs.SetInt("choice",1);
        print("update");
        // Display state is reapplied from exnumber every frame: 1 shows yellow at 0$ and hides
        // buy, and 2 shows red at 5000$ with buy shown while redtruckstatus is 0.
        if(exnumber==1)
        {
           
            buy.SetActive(false);
            yellow.SetActive(true);
            yelowbusbar.SetActive(true);
            whitebusbar.SetActive(false);
            red.SetActive(false);
            price.text = "0$";
            
        }
        else if (exnumber == 2)
        {
            yellow.SetActive(false);
            yelowbusbar.SetActive(false);
            red.SetActive(true);
            whitebusbar.SetActive(true);
            price.text = "5000$";
            if (PlayerPrefs.GetInt("redtruckstatus")==0)
                buy.SetActive(true);
            
        }
     

      
        
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, out hit))
        {
            if (Input.GetMouseButtonDown(0))
            {
                print(hit.collider.name);
                // left increments and right decrements, each clamped so that exnumber stays 1 or
                // 2; right also closes the cash dialog.
                if (hit.collider.name == "left")
                {
                    selection = true;
                    print("left click" + selection);
                    if(exnumber<2)
                    exnumber++;
                }
                if (hit.collider.name == "right")
                {
                    cashdialog.SetActive(false);
                    selection = false;
                    if (exnumber > 1)
                    {
                        print("right click" + selection);
                        exnumber--;
                    }
                }
                if (hit.collider.name == "select")
                {

                    // select loads the next scene in build order.
                    Application.LoadLevel(Application.loadedLevel + 1);

                }
                if(hit.collider.name=="okbutton")
                {
                    print("clickitok");
                    cashdialog.SetActive(false);
                
                
                }
                // The buy runs only for the red vehicle (exnumber 2) while it is not yet owned.
                if (hit.collider.name == "buy" && exnumber > 1 && exnumber==2 && PlayerPrefs.GetInt("redtruckstatus")==0)
                {
                 
                    // Example: with 7200 cash the purchase leaves 2200 and sets redtruckstatus to
                    // 1; with 4000 the not-enough-cash dialog opens and nothing is saved.
                    if (PlayerPrefs.GetInt("Cash") >= 5000)
                    {

                        PlayerPrefs.SetInt("redtruckstatus", 1);
                        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 5000);
                        cash.text = PlayerPrefs.GetInt("Cash") + "$";
                    }
                    else
                    {
                        cashdialog.SetActive(true);

                    }
                    
                
                }
                
             
                
            }
        }  
	}
}
