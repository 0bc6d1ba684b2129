/*
 * A split container that starts outside the Tab key order, so tabbing skips it.
 */
using System;
using System.Windows.Forms;

sealed class NoTabSplitContainer : SplitContainer
{
    public NoTabSplitContainer()
    {
        TabStop = false;
        TabStopChanged += SplitContainer_TabStopChanged;
    }
    private void SplitContainer_TabStopChanged(object sender, EventArgs e)
    {

    }
}
