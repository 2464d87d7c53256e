/*
 * Asks the player a multiple-choice question. SetQuestion must be called before BringIn, which
 * fills the texts for the chosen question; each button handler then acts on that same stored
 * question.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimpleQuestionPopUp : BasePanel
{
	public enum SimpleQuestions
	{
		RestartGame
	}
	
	public Text questionText;
	public Text okayText1Title;
	public Text okayText1SubText;
	public Text okayText2Title;
	public Text okayText2SubText;
	public Text declineText;
	
	private SimpleQuestions question;
	
	public void SetQuestion ( SimpleQuestions askQuestion )
	{
		question = askQuestion;
	}
	
	public override void BringIn ( bool calledByManager )
	{
		base.BringIn ( calledByManager );

		// Texts are filled only on a manager-driven show.
		if ( calledByManager )
		{
			switch ( question )
			{
			case SimpleQuestions.RestartGame:
				questionText.text = I2.Loc.ScriptLocalization.RestartConf;
				
				okayText1Title.text = I2.Loc.ScriptLocalization.FullRestartTitle;
				okayText1SubText.text = I2.Loc.ScriptLocalization.FullRestartSubText;
				
				okayText2Title.text = I2.Loc.ScriptLocalization.SoftRestartTitle;
				okayText2SubText.text = I2.Loc.ScriptLocalization.SoftRestartSubText;
				
				declineText.text = I2.Loc.ScriptLocalization.No_Thanks;
				break;
			}
		}
	}
	
	/// <summary>
	/// Full restart: loads the "Restart" scene with preserveRep cleared.
	/// </summary>
	public void OnOkay1()
	{
		switch ( question )
		{
		case SimpleQuestions.RestartGame:
			Restart.preserveRep = false;
			Application.LoadLevel("Restart");
			break;
		}
	}
	
	/// <summary>
	/// Soft restart: loads the same scene but sets preserveRep, so it differs from OnOkay1 only in
	/// that flag.
	/// </summary>
	public void OnOkay2()
	{
		switch ( question )
		{
		case SimpleQuestions.RestartGame:
			Restart.preserveRep = true;
			Application.LoadLevel("Restart");
			break;
		}
	}
	
	public void OnDecline()
	{
		Dismiss();
	}
}
