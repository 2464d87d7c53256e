/*
 * Tactics panel that runs InitialiseDisplay only when the panel manager brings it in.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManagerTactics_Panel : BasePanel 
{
    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);        
        if (calledByManager) InitialiseDisplay();
    }

    void InitialiseDisplay()
    {

    }
}
