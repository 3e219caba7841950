using UnityEngine;

public class LocalGamePlayController
{
    // Properties

    public bool paused { get; private set; }

    // Methods

    public void Pause()
    {
        this.paused = true;
        Time.timeScale = 0;
    }

    public void Resume()
    {
        this.paused = false;
        Time.timeScale = 1;
    }
}
