using UnityEngine;
using UnityEngine.SceneManagement;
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

    [Fact]
    public void PlayInTheMainMenuAsksForScene1()
    {
        SceneManager.LoadScene(0);
        Make<MainMenu>("Menu").PlayGame();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }
}
