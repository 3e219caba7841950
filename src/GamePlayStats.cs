/*
 * Won, lost, draw and locally started counts, saved in a string dictionary under keys built from a
 * prefix.
 */
using System.Collections.Generic;

public class GamePlayStats
{
    // Fields
    public DataModelInt won = new DataModelInt();
    public DataModelInt lost = new DataModelInt();
    public DataModelInt draw = new DataModelInt();
    public DataModelInt localStarted = new DataModelInt();

    // Methods
    public void Read(Dictionary<string, string> data, string prefix)
    {
        // With prefix "X", the keys are Xwon, Xlost, Xdraw and XlocalStarted; missing keys keep
        // the current counts.
        this.won.Read(data, prefix + "won");
        this.lost.Read(data, prefix + "lost");
        this.draw.Read(data, prefix + "draw");
        this.localStarted.Read(data, prefix + "localStarted");
    }

    public void Write(Dictionary<string, string> data, string prefix)
    {
        this.won.Write(data, prefix + "won");
        this.lost.Write(data, prefix + "lost");
        this.draw.Write(data, prefix + "draw");
        this.localStarted.Write(data, prefix + "localStarted");
    }
}
