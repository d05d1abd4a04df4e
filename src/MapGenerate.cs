/*
 * Builds a chain of level chunks: one random chunk at x=0 at start, then one more 324.4 units
 * further each time this object's trigger meets an AssetStart collider.
 */
using UnityEngine;

public class MapGenerate : MonoBehaviour
{
    public GameObject[] Maps;
    public int[] MapsIndex;

    public bool canCreateAsset;
    float mapX;
    int s;

    void Start()
    {
        int j = Random.Range(0, 2);
        Instantiate(Maps[j], new Vector3(mapX, 0, 0), Quaternion.identity);
    }

    void Update()
    {
        if(canCreateAsset)
        {
            CreateMap();
        }
       
    }

    void CreateMap()
    {
        mapX += 324.4f;
        // Picks among the first nine entries, so Maps needs at least nine; Start uses only the
        // first two.
        int j = Random.Range(0, 9);
        Instantiate(Maps[j], new Vector3(mapX, 0, 0), Quaternion.identity);
        Destroy(Maps[MapsIndex[0]]);

      
        
        MapsIndex[0] = j;

        canCreateAsset = false;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "AssetStart")
        {
            canCreateAsset = true;
        }
    }
}
