// The start: plays Unity's part, on the stand-in in stubs/, and prints what the scripts did.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Example
{
    /// <summary>
    /// Each pair is an object that gets an Animator and the bool flag read back from it; Parts[3..]
    /// is the three platforms, and the tests match each entry by index to the count that sets its
    /// flag.
    /// </summary>
    public static readonly (string name, string flag)[] Parts = { ("lv1Door", "OpenDoor"), ("lv2Platform", "StartRamp"), ("lv3Elevator", "StartElevator"), ("plat1", "move1"), ("plat2", "move2"), ("plat3", "move3") };
    public readonly GameObject Player, Questions;

    // Scene 1, after Awake and Start.
    public Example()
    {
        // Loading clears the stub's object list and sets build index 1, so every new Example
        // starts from an empty scene.
        SceneManager.LoadScene(1);
        // The CharacterController is also the player's Collider, which Trigger hands to what it
        // touches.
        Player = Make<CharacterController>("Player").gameObject;
        var movement = Player.AddComponent<CharacterMovement>();
        movement.controller = Player.GetComponent<CharacterController>();
        movement.jumpSpeed = 5f;
        Player.AddComponent<LightTrigger>();
        Make<MouseLook>("Camera", Player.transform);
        var canvas = Make<Canvas>("Questions");
        Questions = canvas.gameObject;
        // Question i pairs with light i only by number: a light Light Qi tagged Light, and an
        // inactive panel named i under Questions with a Wrong card, a Right card and a Slot.
        for (int i = 1; i <= 21; i++)
        {
            Make<Collider>("Light Q" + i).gameObject.tag = "Light";
            var question = Make<RectTransform>(i.ToString(), Questions.transform);
            question.gameObject.SetActive(false);
            foreach (var name in new[] { "Wrong", "Right", "Slot" })
            {
                var go = Make<RectTransform>(name, question).gameObject;
                var text = Make<Text>("Text", go.transform);
                // Slot and Right both read right, so only the Right card's text matches the
                // slot's.
                text.text = name == "Wrong" ? "wrong" : "right";
                if (name == "Slot")
                {
                    go.AddComponent<Slot>().textGameObject = text.gameObject;
                    continue;
                }
                go.AddComponent<CanvasGroup>();
                go.AddComponent<Image>();
                var card = go.AddComponent<DragDrop>();
                card.textGameObject = text.gameObject;
                // DragDrop's canvas field is non-public, so it is set by reflection; the tests
                // expect a drag delta of (4, 6) on a canvas scaled 2 to move the card (2, 3).
                typeof(DragDrop).GetField("canvas", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(card, canvas);
            }
        }
        foreach (var (name, _) in Parts)
        {
            Make<Animator>(name).gameObject.AddComponent<Collider>();
        }
        for (int i = 1; i <= 5; i++)
        {
            Make<AudioSource>("Music" + i);
        }
        Make<Manager>("Manager");
        GameObject.Find("plat1").AddComponent<Attach>().Player = Player;
        GameObject.Find("plat2").AddComponent<lv2Attach>().Player = Player;
        GameObject.Find("plat3").AddComponent<lv3Attach>().Player = Player;
        Make<Collider>("Finish").gameObject.AddComponent<Finish>().Player = Player;
        // Awake reaches every object before any Start, and both run only once all objects exist.
        Send("Awake");
        Send("Start");
    }

    /// <summary>
    /// The new GameObject already has a Transform, which adding a RectTransform replaces; a null
    /// parent leaves it at the root.
    /// </summary>
    public static T Make<T>(string name, Transform parent = null) where T : Component, new()
    {
        var component = new GameObject(name).AddComponent<T>();
        component.transform.parent = parent;
        return component;
    }

    /// <summary>
    /// The copy lets a handler make objects or clear the scene without breaking the loop; objects
    /// made meanwhile miss this message, and inactive objects get it too.
    /// </summary>
    public static void Send(string message)
    {
        foreach (var go in GameObject.scene.ToList())
        {
            go.SendMessage(message);
        }
    }

    // One frame with this input: keys, buttons and mouse buttons down, and (axis, value) pairs.
    public static void Frame(params object[] input)
    {
        // The set is replaced each frame, so a key counts only in frames that list it, and Frame()
        // is a frame with no input.
        Input.down.Clear();
        Input.down.UnionWith(input);
        Send("Update");
    }

    public static void Trigger(GameObject mover, GameObject other, string message = "OnTriggerEnter")
    {
        // The mover is told first; each side gets the other's Collider, or null if it has none.
        mover.SendMessage(message, other.GetComponent<Collider>());
        other.SendMessage(message, mover.GetComponent<Collider>());
    }

    public static void Drag(GameObject card, GameObject slot)
    {
        var e = new PointerEventData { pointerDrag = card, delta = new Vector2(3, 4) };
        card.GetComponent<IBeginDragHandler>().OnBeginDrag(e);
        // If OnBeginDrag clears pointerDrag, as it does for a locked card, OnDrag and OnEndDrag
        // are skipped but the slot still gets the drop.
        e.pointerDrag?.GetComponent<IDragHandler>().OnDrag(e);
        slot.GetComponent<IDropHandler>().OnDrop(e);
        e.pointerDrag?.GetComponent<IEndDragHandler>().OnEndDrag(e);
    }

    public static string[] Music() => Enumerable.Range(1, 5).Select(i => "Music" + i).Where(m => GameObject.Find(m).GetComponent<AudioSource>().isPlaying).ToArray();

    public static void Main()
    {
        Make<MainMenu>("Menu").PlayGame();
        Console.WriteLine("Main menu: Play asks for scene " + SceneManager.GetActiveScene().buildIndex);
        var game = new Example();
        var body = game.Player.transform;
        // Each step is one frame of its input, except Land, which repeats empty frames until the
        // player is back at y = 0.
        foreach (var (step, input) in new (string, object[])[] { ("Walk", [("Vertical", 1f)]), ("Run", [("Vertical", 1f), KeyCode.LeftShift]), ("Jump", ["Jump"]), ("Land", []),
            ("Turn", [("Mouse X", 22.5f), ("Mouse Y", 5f)]), ("Walk", [("Vertical", 1f)]), ("Escape", [KeyCode.Escape]), ("Click", [0]) })
        {
            do
            {
                Frame(input);
            }
            while (step == "Land" && body.position.y > 0);
            Console.WriteLine($"{step}: player at {body.position}, turned {body.localRotation.eulerAngles.y}, camera pitch {body.Find("Camera").localRotation.eulerAngles.x}, cursor {Cursor.lockState}");
        }
        for (int i = 1; i <= 21; i++)
        {
            var light = GameObject.Find("Light Q" + i);
            var question = game.Questions.transform.Find(i.ToString());
            GameObject Part(string name) => question.Find(name).gameObject;
            // Per question: enter its light, drag Wrong, then Right twice, onto the slot, run one
            // empty frame, then leave the light.
            Trigger(game.Player, light);
            var shown = $"{light.name}: question shown {question.gameObject.activeSelf}, cursor {Cursor.lockState}";
            foreach (var card in new[] { "Wrong", "Right", "Right" })
            {
                Drag(Part(card), Part("Slot"));
            }
            Frame();
            Trigger(game.Player, light, "OnTriggerExit");
            var on = Parts.Where(p => GameObject.Find(p.name).GetComponent<Animator>().GetBool(p.flag)).Select(p => p.flag);
            Console.WriteLine($"{shown}; cards {Part("Wrong").GetComponent<Image>().color} {Part("Right").GetComponent<Image>().color}; right answers {Slot.increment}; "
                + $"away: shown {question.gameObject.activeSelf}, cursor {Cursor.lockState}; on: {string.Join(" ", on)}; music: {string.Join(" ", Music())}");
        }
        // Parts[3..] is plat1 to plat3; each is entered and left in turn to show whether it
        // becomes, then stops being, the player's parent.
        foreach (var (name, _) in Parts[3..])
        {
            Trigger(game.Player, GameObject.Find(name));
            Console.Write($"{name} carries the player: {body.parent.name == name}, ");
            Trigger(game.Player, GameObject.Find(name), "OnTriggerExit");
            Console.WriteLine($"then not: {body.parent == null}");
        }
        Trigger(game.Player, GameObject.Find("Finish"));
        Console.WriteLine("Finish: asks for scene " + SceneManager.GetActiveScene().buildIndex);
    }
}
