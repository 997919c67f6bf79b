using System.Collections.Generic;
using UnityEngine;

public class TerrGeneration : MonoBehaviour {

    public GameObject TerrPrefab;
    public Transform Player;
    public GameObject curTerr;
    public float playerPoz;
    public float dlinaTerra = 80f;
    private float rasstOtNachala = -500;
    public bool stroyLevel = true;
    private Queue<GameObject> oldTerr = new Queue<GameObject>();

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
        // A replaced segment is kept until the player has run a segment's length past it, then
        // 50 seconds more, so the player is not left over a gap.
        if(oldTerr.Count > 0 && playerPoz > oldTerr.Peek().transform.position.x + dlinaTerra)
        {
            Destroy(oldTerr.Dequeue(),50f);
        }
    }
    private void CreateSegment()
    {
        GameObject tmpTerr = Instantiate(TerrPrefab, new Vector3(curTerr.transform.position.x + dlinaTerra, 0f, 0f), TerrPrefab.transform.rotation) as GameObject;

        oldTerr.Enqueue(curTerr);
        curTerr=tmpTerr;
        rasstOtNachala += dlinaTerra;
        stroyLevel = true;

    }
}
