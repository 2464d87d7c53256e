// The Mail._requiresAction codes that stop the day advancing (GameController.Advance: -1 or 0).
public enum MailRequiresAction
{
    AcceptOffer = -1,
    AcceptOrDecline = 0
}
