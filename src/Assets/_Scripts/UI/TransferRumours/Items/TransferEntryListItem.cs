/*
 * Fills one scroll-list row from a transfer-history record and opens a player card when the row is
 * pressed. The list calls UpdateData, which hands the record to SetHistory; SetHistory caches the
 * record's Player, and Pressed later uses that cached player to choose which of two
 * PlayerInfo_Panel cards to fill and bring in.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class TransferEntryListItem : ManagedScrollItem
{
    public Avatar avatar;

    public Text playerName;

    public Text playerRole;

    public Text transferDate;

    public Text fromText;

    public Text toText;

    public Text feeText;

    public Text playerAge;

    public Text playerCountry;

    public Text playerRating;

    public PlayerInfo_Panel myPlayerDataCards;

    public PlayerInfo_Panel playerDataCard;

    Player player;

    public RectTransform _rect;

    public override RectTransform GetRect()
    {
        return _rect;
    }

    public override void UpdateData<T>(T data)
    {
        // Data that is not a TransferHistory becomes null through the cast, and SetHistory then
        // returns without touching the row.
        if (data != null)
            SetHistory(data as TransferHistory);
    }

    public override void Destroy()
    {
        Destroy(gameObject);
    }

    public void SetHistory(TransferHistory transfer)
    {
        if (transfer == null)
            return;

        player = transfer.player;

        // With no live Player the row uses the name, role and avatar seed stored on the record;
        // country, age and rating are not written then, so they keep their previous text.
        if (player == null)
            avatar.SetFromSeed(transfer.playerAvatar);
        else
            avatar.SetFromSeed(player._avatarID);

        if (transfer.to != null)
        {
            // Shirt colours come from the destination club's two hex colours; with no destination
            // the kit is grey and white.
            avatar.SetPlayerClothes(1, Utils.HexToColor(transfer.to.Color1), Utils.HexToColor(transfer.to.Color2));
        }
        else
        {
            avatar.SetPlayerClothes(1, Color.gray, Color.white);
        }

        if (player == null)
        {
            playerName.text = transfer.playerName;
            playerRole.text = transfer.playerRole;
        }
        else
        {
            playerName.text = player.PlayerName;
            playerRole.text = player.GetRoleString();
            playerCountry.text = player.Nationality;
            playerAge.text = player.GetAge().ToString();
            playerRating.text = player.GetRoundedOverallRating().ToString();
        }

        transferDate.text = transfer.timeStamp.ToString("M/d/yyyy");
       
        if (transfer.from != null)
        {
            fromText.text = transfer.from.ClubName;
        }
        else
        {
            fromText.text = ScriptLocalization.FreeAgent;
        }

        if (transfer.to != null)
        {
            toText.text = transfer.to.ClubName;
        }
        else
        {
            toText.text = ScriptLocalization.FreeAgent;
        }

        // A negative fee is shown as the loan label instead of an amount.
        if(transfer.fee < 0)
        {
            feeText.text = ScriptLocalization.Loan;

        }

        else
        {
            feeText.text = Utils.GetFormattedCurrency(transfer.fee);
        }
    }

    public void Pressed()
    {
        BasePanel card = OnSelectPlayerCard(player);
        if (card != null)
            card.BringIn();
    }

    BasePanel OnSelectPlayerCard(Player player)
	{
		// Nothing opens when the cached player is null or playerDataCard is unassigned; players at
		// the user's club go to myPlayerDataCards, all others to playerDataCard.
		if(player != null && playerDataCard != null)
		{
			var myUserClub = GameController.Instance.GetMyClub();

			if(player.GetClub() != myUserClub)
			{
				playerDataCard.SetPlayer(player);
            	return playerDataCard;
			}
			else
			{
				myPlayerDataCards.SetPlayer(player);
				return myPlayerDataCards;
			}
		}

		return null;
	}
}
