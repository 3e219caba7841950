/*
 * Drives the keybinding popup with simulated key presses and checks what its rows show, which
 * actions the game hears, and what gets saved. The constructor starts the host, opens the popup
 * and adds an input layer that records every action id fired with a positive value. Heard clears
 * that record, presses one key and returns what was heard. Row, Text and Editing read children of
 * the skin's Content object by index, so the tests depend on the row order: row 0 is left, row 1
 * is Move right and row 12 is Reset.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class KeybindingTests : TestHost
{
    private KeybindingPopup _popup;
    /// <summary>
    /// Holds ids of actions fired with a value above zero; Heard empties it before each probe so
    /// only one key's actions are counted.
    /// </summary>
    private List<string> _heard = new List<string>();

    public KeybindingTests()
    {
        this.Start();
        this._popup = new KeybindingPopup();
        this._popup.Open();
        // On top of the popup's layers, and under the one a row opens while editing.
        Singleton<InputActionManager>.instance.GetNewInputLayer().action += (string id, float value) =>
        {
            if (value > 0)
            {
                this._heard.Add(id);
            }
        };
        // Steps 0.1 seconds so the popup has run its first frames before any test presses keys.
        Frames(0.1f);
    }

    private Transform Row(int index)
    {
        return this._popup.skin.transform.Find("Content").GetChild(index);
    }

    private string Text(int index, string path)
    {
        return Text(this.Row(index), path);
    }

    private bool Editing(int index)
    {
        return this.Row(index).Find("KeyEditable").gameObject.activeSelf;
    }

    private List<string> Heard(KeyCode key)
    {
        this._heard.Clear();
        Key(key);
        // Returns a copy because the next Heard call clears the shared list, which would otherwise
        // change a result an assertion still holds.
        return new List<string>(this._heard);
    }

    private void Edit()
    {
        Key(KeyCode.Return);
        // Return starts editing the selected row, and the wait leaves the row in edit mode before
        // the next key arrives.
        Frames(0.1f);
    }

    [Fact]
    public void RebindingARowAndLeavingWithBackSavesTheNewKeyForTheNextRun()
    {
        int closed = 0;
        this._popup.close += (BasePopup popup) => closed++;
        Assert.Equal("Move right", this.Text(1, "ActionName"));
        Assert.Equal("RightArrow", this.Text(1, "Key/KeyName"));
        Assert.Equal("Reset", this.Text(12, "Label"));

        // DownArrow moves the selection from row 0 to row 1 before Return starts editing it.
        Key(KeyCode.DownArrow);
        this.Edit();
        Assert.True(this.Editing(1));
        Assert.Equal("RightArrow", this.Text(1, "KeyEditable/KeyName"));
        // After a quarter second the editing label is expected to go blank, so the old key name
        // shows only briefly.
        Frames(0.25f);
        Assert.Equal("", this.Text(1, "KeyEditable/KeyName"));
        Key(KeyCode.K);

        Assert.False(this.Editing(1));
        Assert.Equal("K", this.Text(1, "Key/KeyName"));
        // Once K is bound to RIGHT, RightArrow no longer fires RIGHT and K does.
        Assert.DoesNotContain("RIGHT", this.Heard(KeyCode.RightArrow));
        Assert.Contains("RIGHT", this.Heard(KeyCode.K));
        Key(KeyCode.Escape);
        Assert.Equal(1, closed);
        // A fresh SaveDataManager reads what the Escape close stored; keyMapping entry 1 is the
        // Move right binding.
        Assert.Equal(KeyCode.K, new SaveDataManager().GetSaveModel<PlayerStats>("PS").keyMapping[1].inputId);
    }

    [Fact]
    public void OnlyAFreshPressAndReleaseOfAKeyRebindsAndNothingElseHearsIt()
    {
        // J is already down when editing starts, so its release is not taken as a binding, and the
        // mouse click is ignored as well, which leaves row 0 editing with LeftArrow.
        EngineHost.Press(KeyCode.J);
        this.Edit();
        EngineHost.Release(KeyCode.J);
        Key(KeyCode.Mouse0);
        Assert.True(this.Editing(0));
        Assert.Equal("LeftArrow", this.Text(0, "Key/KeyName"));

        // Escape while editing leaves edit mode without closing the popup and without firing any
        // action.
        Assert.Empty(this.Heard(KeyCode.Escape));
        Assert.False(this.Editing(0));
        Assert.True(this._popup.skin.activeSelf);
        Assert.Equal("LeftArrow", this.Text(0, "Key/KeyName"));

        // A key bound to DOWN is taken as the new key; the list under the editing row never hears it.
        this.Edit();
        Assert.Empty(this.Heard(KeyCode.DownArrow));
        Assert.Equal("DownArrow", this.Text(0, "Key/KeyName"));
        // The selection marker stays on row 0 after the rebinding.
        Assert.True(this.Row(0).Find("Selected").gameObject.activeSelf);
    }

    [Fact]
    public void ResetRestoresEveryDefaultAndItsKeyWhileOnlyBackSaves()
    {
        this.Edit();
        Key(KeyCode.K);
        Key(KeyCode.DownArrow);
        this.Edit();
        Key(KeyCode.L);
        // Rebinding alone does not save; row 0's stored key stays LeftArrow because Back never
        // closed the popup.
        Assert.Equal(KeyCode.LeftArrow, new SaveDataManager().GetSaveModel<PlayerStats>("PS").keyMapping[0].inputId);

        // Eleven DownArrow presses move from row 1 to row 12, the Reset item.
        for (int i = 1; i < 12; i++)
        {
            Key(KeyCode.DownArrow);
        }
        this.Edit();

        Assert.Equal("LeftArrow", this.Text(0, "Key/KeyName"));
        Assert.Equal("RightArrow", this.Text(1, "Key/KeyName"));
        // After Reset, LeftArrow fires LEFT and LEFTKEYBOARD again, and the temporary K and L
        // bindings fire nothing.
        Assert.Equal(new List<string> { "LEFT", "LEFTKEYBOARD" }, this.Heard(KeyCode.LeftArrow));
        Assert.Empty(this.Heard(KeyCode.K));
        Assert.Empty(this.Heard(KeyCode.L));
    }
}
