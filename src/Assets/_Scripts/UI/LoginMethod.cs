// Written as the "LastLoginType" pref by CreateAccountPanel and read back by LoginPanel as a SignInType.
public enum LoginMethod
{
    EMAIL = (int)LoginPanel.SignInType.Email
}
