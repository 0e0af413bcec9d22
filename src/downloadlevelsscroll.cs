/*
 * Lists downloaded levels. setDownloadedItems splits the ulevels pref on '_' and, for each
 * non-empty name, instantiates Downloadlevelsicon under downloadbuttonsholder and sets the name on
 * its prevDonloaded component. mee is set in Start.
 */
using UnityEngine;





public class downloadlevelsscroll : MonoBehaviour
{
    private int newCount = 1;
    private GameObject[] Tiles = new GameObject[20];
    public GameObject downloadbuttonsholder;
    private GUITexture hitareaforbuttons;
    private int count;
    public Texture[] aa;
    public static downloadlevelsscroll mee;
    public float alphaa = 1.0f;
    // Use this for initialization

    void Start()
    {

        mee = this;
    }


    public void setDownloadedItems()
    {
      

      // Empty entries, as from an unset key, make no tile.
      string[] names = PlayerPrefs.GetString("ulevels").Split(new char[] { '_' }, System.StringSplitOptions.RemoveEmptyEntries);
        print("user player pref==" + PlayerPrefs.GetString("ulevels"));

        for (int i=0; i< names.Length; i++)
        {

            // Tiles step 1/5.3 in x, so the third sits at 0.01 + 2/5.3, about 0.387, and is named
            // tile3.
            GameObject tile = Instantiate(Resources.Load("Downloadlevelsicon"), new Vector3(0.01f + (i / 5.3f), 0.01f, 1.0f), Quaternion.identity) as GameObject;
			tile.name = "tile" + (i+1);
			tile.transform.parent = downloadbuttonsholder.transform;
			tile.GetComponent<prevDonloaded>().levelName=names[i];

        }


    }

    // Update is called once per frame
    void Update()
    {

    }
}
