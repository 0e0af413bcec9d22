/*
 * Lists created levels. setCreatedItems splits the createulevels pref on '_' and, for each name
 * longer than two characters, instantiates Createlvlgroup under createbuttonsholder and gives its
 * prevCreated component the name. mee is set in Start.
 */
using UnityEngine;





public class createlevelsscroll : MonoBehaviour
{
    private int newCount = 1;
    private GameObject[] Tiles = new GameObject[20];
    public GameObject createbuttonsholder;
    private GUITexture hitareaforbuttons;
    private int count;
    public Texture[] aaa;
    public static createlevelsscroll mee;
    public float alphaa = 1.0f;
    // Use this for initialization

    void Start()
    {

        mee = this;
    }


    public void setCreatedItems()
    {
        print("creating previous level box Items" + PlayerPrefs.GetString("createulevels"));

        string[] names = PlayerPrefs.GetString("createulevels").Split('_');

        for (int i=0; i< names.Length; i++){

            if (names[i].Length > 2)
            {
                // X uses the split index, so skipped short names leave gaps; entry 3 sits at 0.01
                // + 3/5.3, about 0.576.
                GameObject tile = Instantiate(Resources.Load("Createlvlgroup"), new Vector3(0.01f + (i / 5.3f), 0.01f, 1.0f), Quaternion.identity) as GameObject;
                tile.name = "tile" + (i + 1);
                tile.transform.parent = createbuttonsholder.transform;
                print(tile + "ffff" + names[i] + "iteams");
                tile.GetComponent<prevCreated>().levelName = names[i];
            }
        }
       


    }

    // Update is called once per frame
    void Update()
    {

    }
}
