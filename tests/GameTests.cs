/*
 * Checks the scripts through the Example host, one behavior per test: each builds a fresh scene 1,
 * drives it with Frame, Trigger and Drag, then asserts positions, cursor state, card colors, the
 * right-answer count, animator flags, music or scene index. Slot.increment and the cursor are
 * static, so the constructor resets them before building, while Example's scene load resets the
 * objects.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Example;

// Each test plays a fresh scene 1 from reset static state; in one class, they run one at a time.
public class GameTests
{
    readonly Example game;
    readonly Transform body;

    public GameTests()
    {
        Slot.increment = 0;
        Cursor.lockState = CursorLockMode.None;
        game = new Example();
        body = game.Player.transform;
    }

    /// <summary>
    /// Question 1 stays inactive, but Transform.Find searches by parent without an active check, so
    /// its cards and slot are still found.
    /// </summary>
    GameObject Part(string name) => game.Questions.transform.Find("1").Find(name).gameObject;

    [Fact]
    public void PlayInTheMainMenuAsksForScene1()
    {
        SceneManager.LoadScene(0);
        Make<MainMenu>("Menu").PlayGame();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void JumpOnlyFromTheFloorFallBackWalkAndRun()
    {
        // Starting in the air, Jump is ignored; 50 empty frames of 0.02 s bring the player down to
        // the floor.
        body.position = new Vector3(0, 1, 0);
        Frame("Jump");
        Assert.Equal(1f, body.position.y);
        for (int i = 0; i < 50; i++)
        {
            Frame();
        }
        Assert.Equal(0f, body.position.y);
        // The asserts imply 0.1 per walking frame (5 per second at deltaTime 0.02) and 0.2 more
        // with LeftShift, taking z from 0.1 to 0.3.
        Frame(("Vertical", 1f));
        Assert.Equal(0.1f, body.position.z, 4);
        Frame(("Vertical", 1f), KeyCode.LeftShift);
        Assert.Equal(0.3f, body.position.z, 4);
        Frame("Jump");
        Assert.True(body.position.y > 0);
    }

    [Fact]
    public void MouseTurnsTheBodyAndPitchesTheCameraWithinItsLimits()
    {
        var pitch = body.Find("Camera");
        Frame(("Mouse X", 22.5f));
        Frame(("Vertical", 1f));
        // An x step of 0.1 means forward is (1, 0, 0), so 22.5 of Mouse X turned the body 90
        // degrees.
        Assert.Equal(0.1f, body.position.x, 4);
        // Pitch is clamped to -70 to 50, and a positive Mouse Y drives it toward -70.
        Frame(("Mouse Y", 100f));
        Assert.Equal(-70f, pitch.localRotation.eulerAngles.x);
        Frame(("Mouse Y", -100f));
        Assert.Equal(50f, pitch.localRotation.eulerAngles.x);
    }

    [Fact]
    public void OnlyALightShowsItsQuestionAndFreesTheCursorUntilLeft()
    {
        var light = GameObject.Find("Light Q3");
        var question = game.Questions.transform.Find("3").gameObject;
        // Touching a platform, which is not tagged Light, leaves the cursor hidden.
        Trigger(game.Player, GameObject.Find("plat1"));
        Assert.False(Cursor.visible);
        Trigger(game.Player, light);
        // A click while the question is open must not lock the cursor again; after leaving, Escape
        // unlocks and a click locks.
        Frame(0);
        Assert.True(question.activeSelf && Cursor.visible && Cursor.lockState == CursorLockMode.None);
        Trigger(game.Player, light, "OnTriggerExit");
        Assert.False(question.activeSelf || Cursor.visible || Cursor.lockState == CursorLockMode.None);
        Frame(KeyCode.Escape);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Frame(0);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void DragFadesAndMovesAnUnlockedCardUntilItEnds()
    {
        var drag = Part("Right").GetComponent<DragDrop>();
        var group = drag.GetComponent<CanvasGroup>();
        var e = new PointerEventData { pointerDrag = drag.gameObject, delta = new Vector2(4, 6) };
        // At scale 2 the delta (4, 6) moves the card from (0, 0) to (2, 3).
        game.Questions.GetComponent<Canvas>().scaleFactor = 2;
        drag.OnBeginDrag(e);
        drag.OnDrag(e);
        Assert.False(group.alpha != 0.6f || group.blocksRaycasts);
        Assert.Equal(new Vector2(2, 3), ((RectTransform)drag.transform).anchoredPosition);
        drag.OnEndDrag(e);
        Assert.True(group.alpha == 1f && group.blocksRaycasts);
        // A locked card refuses the drag: OnBeginDrag clears pointerDrag and leaves the card
        // unfaded.
        drag.locked = true;
        drag.OnBeginDrag(e);
        Assert.True(e.pointerDrag == null && group.alpha == 1f);
    }

    [Fact]
    public void SlotSnapsTheCardAndLocksAndCountsOnlyTheRightAnswer()
    {
        // The slot's anchoredPosition is the default (0, 0), so a snapped card lands there; the
        // wrong card turns grey without counting.
        Drag(Part("Wrong"), Part("Slot"));
        Assert.Equal(new Vector2(), ((RectTransform)Part("Wrong").transform).anchoredPosition);
        Assert.Equal(new Color32(144, 149, 144, 255), Part("Wrong").GetComponent<Image>().color);
        Assert.Equal(0, Slot.increment);
        Drag(Part("Right"), Part("Slot"));
        Assert.Equal(new Color32(0, 255, 0, 255), Part("Right").GetComponent<Image>().color);
        Assert.True(Part("Right").GetComponent<DragDrop>().locked);
        Assert.Equal(1, Slot.increment);
    }

    [Fact]
    public void ManagerStartsEachPartAndItsMusicAtItsCount()
    {
        // Thresholds for the parts in Parts order: one below each, the flag is off and track i
        // plays; at it, the flag turns on and the next track takes over, with Music4 lasting from
        // 17 until 21 brings Music5. One frame runs after each change of count.
        var counts = new[] { 2, 11, 17, 18, 20, 21 };
        var music = new[] { "Music1", "Music2", "Music3", "Music4", "Music4", "Music4", "Music5" };
        for (int i = 0; i < counts.Length; i++)
        {
            var animator = GameObject.Find(Parts[i].name).GetComponent<Animator>();
            Slot.increment = counts[i] - 1;
            Frame();
            Assert.False(animator.GetBool(Parts[i].flag));
            Assert.Equal(new[] { music[i] }, Music());
            Slot.increment = counts[i];
            Frame();
            Assert.True(animator.GetBool(Parts[i].flag));
            Assert.Equal(new[] { music[i + 1] }, Music());
        }
    }

    [Fact]
    public void PlatformsCarryThePlayerAndLeaveOtherObjectsAlone()
    {
        // Light Q1 is any object other than the player here; a platform must not become its
        // parent.
        var box = GameObject.Find("Light Q1");
        foreach (var (name, _) in Parts[3..])
        {
            var platform = GameObject.Find(name);
            Trigger(box, platform);
            Trigger(game.Player, platform);
            Assert.Null(box.transform.parent);
            Assert.Same(platform.transform, body.parent);
            Trigger(game.Player, platform, "OnTriggerExit");
            Assert.Null(body.parent);
        }
    }

    [Fact]
    public void FinishAsksForScene2OnlyForThePlayer()
    {
        var finish = GameObject.Find("Finish");
        // A platform reaching Finish leaves the build index at 1; only the player loads scene 2.
        Trigger(GameObject.Find("plat1"), finish);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Trigger(game.Player, finish);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }
}
