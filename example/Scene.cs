/*
 * Builds the whole game world in code and steps it on demand. Prefabs for the bonus, obstacle,
 * cat, pad and ground segment stay out of the frames. A live sheep carries the game's scripts,
 * wired to those prefabs and to label and sprite widgets, and the menu, splash and terrain objects
 * sit beside it. The constructor first resets the player loop, the frame time and the screen size.
 * Run then sets the held input and steps the loop, and Status reads the result back.
 */
using System.Linq;
using UnityEngine;

// The game's scene, built in code where Unity would load it from a scene file; the start and the
// tests both use it.
public class Scene
{
    public GameObject sheep, bonus, obstacle, cat, pad, segment;

    public Scene()
    {
        // The player loop's object list and clock are static, so without this a second Scene, such
        // as each test or the splash test builds, would run alongside the first.
        PlayerLoop.Clear();
        Time.deltaTime = 1 / 60f;
        Screen.width = 800;
        Screen.height = 600;
        bonus = Solid("bonus", "bonus", new Vector3(2, 2, 2), true);
        obstacle = Solid("obstacle", "Preg", new Vector3(2, 3, 2), true);
        cat = Solid("cat", "Prot", new Vector3(2, 2, 2), true);
        cat.AddComponent<Cat>().speed = 3;
        pad = Solid("pad", "cube", new Vector3(4, 1, 4), true);
        segment = Solid("ground", "Untagged", new Vector3(80, 1, 80), true);

        sheep = Solid("sheep2", "Untagged", new Vector3(2, 2, 2), false);
        sheep.transform.position = new Vector3(0, 1, 0);
        pad.AddComponent<Cube>().myplayer = sheep;
        // A plain live object with no collider, so it never takes part in the trigger checks.
        GameObject target = new GameObject("cube");
        // touch goes first, so that Dvigenie reads the quarter of this frame's touch.
        sheep.AddComponent<touch>();
        Dvigenie dvigenie = sheep.AddComponent<Dvigenie>();
        dvigenie.speed = 5;
        dvigenie.myplayer = sheep;
        dvigenie.cube = target;
        Bonus bonuses = sheep.AddComponent<Bonus>();
        bonuses.bonusi = bonus;
        bonuses.mypoints = Widget<UILabel>("score");
        bonuses.mytoppoints = Widget<UILabel>("best");
        ProtPyav cats = sheep.AddComponent<ProtPyav>();
        cats.Prot = cat;
        cats.myplayer = sheep;
        cats.perv = Widget<UISprite>("heart1");
        cats.vtor = Widget<UISprite>("heart2");
        cats.tret = Widget<UISprite>("heart3");
        Pregrada obstacles = sheep.AddComponent<Pregrada>();
        obstacles.Preg = obstacle;
        obstacles.myplayer = sheep;
        Tramp pads = sheep.AddComponent<Tramp>();
        pads.TrampPr = pad;
        pads.myplayer = sheep;

        Widget<NGameMenu>("menu").label = Widget<UILabel>("menu");
        Widget<SplashScreen>("splash");
        TerrGeneration ground = Widget<TerrGeneration>("terrain");
        ground.TerrPrefab = segment;
        ground.Player = sheep.transform;
        // The current segment is a live copy of the segment prefab, with the same name and box
        // size. It is built directly rather than through Instantiate, so its name has no (Clone)
        // suffix.
        ground.curTerr = Solid("ground", "Untagged", segment.GetComponent<Collider>().size, false);
    }

    static GameObject Solid(string name, string tag, Vector3 size, bool prefab)
    {
        GameObject solid = new GameObject(name, prefab) { tag = tag };
        solid.AddComponent<Collider>().size = size;
        return solid;
    }

    static T Widget<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    // Runs frames at 60 a second with the arrow key held, or the screen touched at x, y.
    public void Run(int frames, KeyCode key = KeyCode.None, bool tap = false, float x = 0, float y = 0)
    {
        // Input stays as set after the frames run, so the key or touch is still held until the
        // next Run. When tap is false the old mousePosition is kept, but GetMouseButton reads
        // false.
        Input.key = key;
        Input.mouse = tap;
        if (tap) Input.mousePosition = new Vector3(x, y, 0);
        for (int i = 0; i < frames; i++) PlayerLoop.Frame();
    }

    public string Status()
    {
        Vector3 p = sheep.transform.position;
        // The hearts count is the number of UISprite components still in the scene, and gui lists
        // what the last frame's OnGUI drew.
        return string.Format("t={0:0.00} sheep x={1:0.0} z={2:0.0} speed={3} {4} {5} hearts={6} gui=[{7}]",
            Time.time, p.x, p.z, sheep.GetComponent<Dvigenie>().speed, NGameMenu.Instance.State,
            string.Join(" ", Object.FindObjectsOfType<UILabel>().Select(l => l.gameObject.name + "=" + l.text)),
            Object.FindObjectsOfType<UISprite>().Length, string.Join(", ", GUI.drawn));
    }
}
