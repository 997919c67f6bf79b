using UnityEngine;

public class TerrGeneration : MonoBehaviour {

    public GameObject TerrPrefab;
    public Transform Player;
    public GameObject curTerr;
    public float playerPoz;
    public float dlinaTerra = 80f;
    private float rasstOtNachala = -500;
    public bool stroyLevel = true;

    // Update is called once per frame
    void Update()
    {
        playerPoz = Player.position.x;
        // The threshold starts at -500 and grows 80 per segment, so a player starting at x = 0
        // gets one segment per frame for seven frames until it passes them.
        if(playerPoz>=rasstOtNachala && stroyLevel)
        {
            stroyLevel=false;
            CreateSegment();
        }
    }
    private void CreateSegment()
    {
        GameObject tmpTerr = Instantiate(TerrPrefab, new Vector3(curTerr.transform.position.x + dlinaTerra, 0f, 0f), TerrPrefab.transform.rotation) as GameObject;

        // The old segment is kept 50 seconds so the player is not left over a gap.
        Destroy(curTerr,50f);
        curTerr=tmpTerr;
        rasstOtNachala += dlinaTerra;
        stroyLevel = true;

    }
}
