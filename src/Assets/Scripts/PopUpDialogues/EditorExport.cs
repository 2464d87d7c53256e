/*
 * A pop-up for exporting names whose export button is enabled only while the input field holds
 * text. OnExport passes that text to DataManager.ExportNames when a Firebase user is signed in,
 * and either outcome closes the progress message and the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class EditorExport : BasePanel {

	public Text promptText;
	public InputField inputField;
	public Button exportButton;
	
    /// <summary>
    /// The button state is re-evaluated on each managed BringIn because the field may keep its text
    /// between openings.
    /// </summary>
    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if(calledByManager)
        {
            if(inputField.text.Length > 0)
            {
            	exportButton.interactable = true;
            }
            else
            		exportButton.interactable = false;
        }
    }

    /// <summary>
    /// Focuses the field after the transition so typing can start at once.
    /// </summary>
    public override void BringInCompleteEvent()
    {
        base.BringInCompleteEvent();
        inputField.Select();
        inputField.ActivateInputField();        
    }

    public void OnTextEntryChanged()
    {
    	if(inputField != null)
    	{
            if(inputField.text.Length > 0)
            {
            	exportButton.interactable = true;
            }
            else
            		exportButton.interactable = false;     		
    	}
    }

    public void OnExport()
    {
		if(DataManager.Instance.GetFirebaseAuth().CurrentUser != null)
		{
			// Disabled during the upload so a second press cannot start another export; the next
			// BringIn re-enables it.
			exportButton.interactable = false;
			PanelManager.Instance.ShowExportingMessage();
			DataManager.Instance.ExportNames(inputField.text,new Callback(OnEditorUploadComplete),new Callback<string>(OnEditorUploadFailed));
		}
    }
    public void OnEditorUploadComplete()
    {
		PanelManager.Instance.DismissProcessingMessage();
		Dismiss();
    }
    public void OnEditorUploadFailed(string errorMsg)
    {
		PanelManager.Instance.DismissProcessingMessage();
		Dismiss();
    }
}
