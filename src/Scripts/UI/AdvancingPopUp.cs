using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class AdvancingPopUp : BasePanel {
	public Text dateText;
	
	//----------------------------------------------

	public override void BringIn(bool calledByManager) {

		base.BringIn(calledByManager);
	}
	
    //----------------------------------------------

    // called when the brought in animation has finished running
    public override void BringInCompleteEvent() {

        // do the save now as it can get interrupted
        DataManager.Instance.SaveGame();

        // The save runs before the base completion handling, so it has finished before anything
        // that handling triggers.
        base.BringInCompleteEvent();
    }
}
