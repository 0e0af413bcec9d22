/*
 * Spawns the player's bike for the chosen level, dresses its rider from the static 1-based outfit
 * indices, and runs a pre-race countdown. Awake publishes the component as Instance, then ShowBike
 * runs before ShowChar because ShowChar reads the Bike it creates. StartGame hides the loading
 * screen and starts a repeating ShowStart that counts 1, 2, 3, Go and then unpauses the game.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

public class BikeUpgrade : MonoBehaviour
{


    public static BikeUpgrade Instance;
    public GameObject Bike;
    public static Vector3 SafePoint;

    public const int MAX_NO_OF_CHANCES = 3;

    [HideInInspector]
    public bool IsOpponentWin;
    public Vector3 StartPosition;
    public Vector3 FinalPosition;
    public float distance;

    [HideInInspector]
    public Vector3 PointerInitialPosition;

    public static bool IsGamePaused;

    public Text StartText;

    public GameObject[] Bikepositions;

    public Texture[] helmets=new Texture[10];
    public Texture[] jackets =new Texture[10];
    public Texture[] pants =new Texture[10];

    public static int current_bike = 1;
    public static int current_jacket = 1; 
	public static int current_pant = 1; 
    public static int current_helmet = 1; 

    void Start()
    {

    }

    void Awake() 
	{
        Instance = this;
        ShowBike ();
        ShowChar ();
    }

    [HideInInspector]
    public float PointerToTravel = 1000f;
    int count;
    void waitingAnim()
    {
        switch (count)
        {
            case 0:
                StartText.text = "WAITING.";
                break;
            case 1:
                StartText.text = "WAITING..";
                break;
            case 2:
                StartText.text = "WAITING...";
                break;
        }
        count++;
        // The counter wraps 0, 1, 2, so the text cycles through one to three dots.
        count %= 3;
    }


    int startVal = 0;
    public void StartGame()
    {

		loading.Instance.HandleActive (false);
        // The first ShowStart call comes after one second, and it repeats every second until its
        // own case 4 cancels it.
        InvokeRepeating("ShowStart",1,1);
    }

      int opponentBikeIndex = -1; 
    void ShowBike(){
     
        // Prefab names start at 1, so Bikeindexvalue 0 loads Bike_1. The level number is 1-based,
        // so level 1 spawns at Bikepositions[0].
        Bike = Instantiate(Resources.Load("Bike_" + (Upgradepage.Bikeindexvalue+1)) as GameObject, Bikepositions[Missionselectionpage.Levelselectedbyuser - 1].transform.position, Quaternion.identity) as GameObject;
  
        Bike.SetActive (true);
    }

    void ShowChar(){
		 
			 

		// The helmet, jacket and pants chosen in the garage, 1-based like current_bike.

		 
		 
		RBike bike = Bike.GetComponent<RBike> ();
		 
		// Each index is 1-based: current_helmet 1 picks helmets[0].
		bike.SetHelmetTexture (helmets[current_helmet - 1]);

		bike.SetCharJacketTexture (jackets[current_jacket - 1]);

		 
		bike.SetCharPantTexture (pants [current_pant - 1]);
		RBike.obj=bike;

  

		 
    }

    public void ShowStart()
    {
        CancelInvoke("waitingAnim");
        StartText.alignment = TextAnchor.MiddleCenter;
        iTween.ScaleFrom(StartText.gameObject, iTween.Hash("x", 3, "y", 3));

        // Each tick advances startVal by one and shows 1, 2, 3, then Go. The fifth tick unpauses
        // the game, hides the text and stops the repeat.
        switch (startVal)
        {
            case 0:
                ++startVal;
                StartText.text = startVal.ToString();

                break;
            case 1:
                ++startVal;
                StartText.text = startVal.ToString();

                break;
            case 2:
                ++startVal;
                StartText.text = startVal.ToString();

                break;
            case 3:
                ++startVal;
                StartText.text = "Go";

                break;
            case 4:
                IsGamePaused = false;
                StartText.gameObject.SetActive(false);
                CancelInvoke("ShowStart");

                break;

        }

    }


    public void SendPlayerInfo()
    { 
    }

    
}
