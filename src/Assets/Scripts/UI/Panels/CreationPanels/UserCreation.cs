using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// The User Creation scene's flow: the user's name and nationality, then the avatar (CreateAvatar_Panel),
/// then the board's introduction to the game (InterviewPanel), which ends in the career options
/// </summary>
public class UserCreation : BasePanel
{
    public Text _titleText;
    public Text _firstNameLabel;
    public Text _nationalityLabel;
    public Text _continueText;
    public Text _finishAvatarText;

    public InputField _firstName;
    public InputField _lastName;
    public InputField _nationality;

    public CreateAvatar_Panel _createAvatarPanel;
    public InterviewPanel _interviewPanel;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            _titleText.text = ScriptLocalization.Enter_Your_Name;
            _firstNameLabel.text = ScriptLocalization.First_Name;
            _nationalityLabel.text = ScriptLocalization.Enter_Nationality;
            _continueText.text = ScriptLocalization.Continue;
            _finishAvatarText.text = ScriptLocalization.Finish_Avatar;

            User user = DataManager.Instance.CurrentUser;
            _firstName.text = user.firstName ?? string.Empty;
            _lastName.text = user.lastName ?? string.Empty;
            _nationality.text = user.nationality ?? string.Empty;
        }
    }

    /// <summary>
    /// Name and nationality entered: on to the avatar
    /// </summary>
    public void Apply()
    {
        string firstName = _firstName.text.Trim();
        string lastName = _lastName.text.Trim();
        if (string.IsNullOrEmpty(firstName) || string.IsNullOrEmpty(lastName))
        {
            return;
        }

        User user = DataManager.Instance.CurrentUser;
        user.firstName = firstName;
        user.lastName = lastName;
        user.nationality = _nationality.text.Trim();

        _createAvatarPanel.BringIn();
    }

    /// <summary>
    /// Avatar finished: the board introduces the game
    /// </summary>
    public void FinishAvatar()
    {
        DataManager.Instance.CurrentUser.SetAvatarID(_createAvatarPanel.GetAvatarID());

        _interviewPanel.StartGameIntroduction();
    }
}
