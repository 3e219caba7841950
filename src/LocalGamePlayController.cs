/*
 * Pause stops scaled game time by setting the scale to 0; Resume sets the scale to 1.
 */
using UnityEngine;

public class LocalGamePlayController
{
    // Methods

    public void Pause()
    {
        Time.timeScale = 0;
    }

    public void Resume()
    {
        Time.timeScale = 1;
    }
}
