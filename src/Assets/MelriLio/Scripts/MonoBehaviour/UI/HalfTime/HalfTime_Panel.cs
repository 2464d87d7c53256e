using UnityEngine;
using MelriLio_Enums;
using I2.Loc;

public class HalfTime_Panel : BasePanel
{
    public HTPlayerDisplay[] _homePlayers;
    public HTPlayerDisplay[] _awayPlayers;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
    }
}
