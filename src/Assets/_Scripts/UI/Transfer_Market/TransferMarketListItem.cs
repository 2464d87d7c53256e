/*
 * Displays one player as a row in the transfer market list and opens a player info panel when the
 * row is pressed. The list passes data through UpdateData into SetPlayer, which caches the player
 * and writes name, figures, club, valuation and icon states; several display parts are optional
 * and are updated only when assigned. Pressed uses the cached player to choose between two panels
 * of the MainNav group.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class TransferMarketListItem : ManagedScrollItem
{
	[SerializeField]
	Text _targetName;

	[SerializeField]
	Text _targetRating;

	[SerializeField]
	Text _targetAge;

	[SerializeField]
	Text _targetWage;

	[SerializeField]
	Text _targetPosition;

	[SerializeField]
	Text _targetRole;

	[SerializeField]
	Text _targetClub;

	[SerializeField]
	Text _targetValue;

	[SerializeField]
	Text _targetCountry;

	[SerializeField]
	Text _contractExp;

	[SerializeField]
	Text _preferStyle;

	[SerializeField]
	Avatar _avatar;

	[SerializeField]
	ClubBadge _badge;

	[SerializeField]
	Image attractedToYourClubImg;

	[SerializeField]
	Image loanableImg;

	[SerializeField]
	Text _shortlistedText;

	[SerializeField]
	Avatar _shortlistedAvatar;

	[SerializeField]
	Image positionBackground;

	[SerializeField]
	GameObject injured;

	[SerializeField]
	GameObject suspended;

	Player _player;

	public RectTransform _rect;

	public override RectTransform GetRect()
	{
		return _rect;
	}

	public override void UpdateData<T>(T data)
	{
		if(data != null)
		{
			SetPlayer(data as Player);
		}
	}

	public override void Destroy()
	{
		Destroy(gameObject);
	}

	public void SetPlayer(Player p)
	{
		// A null player is logged and the row keeps its previous content.
		if(p == null)
		{
			Debug.LogError("Null Player");
			return;
		}

		_player = p;

		_avatar.SetFromSeed(p._avatarID);
		_avatar.SetPlayerClothes(1,p.GetKitColor(1),p.GetKitColor(2));

		_targetName.text = p.PlayerName;
		_targetAge.text = p.GetAge().ToString();
		_targetRating.text = p.GetRoundedOverallRating().ToString();

		_targetPosition.text = Player.GetExactRoleString(p.Position);
		_preferStyle.text = Utils.GetPlayingStyleString((int)p.PreferredPlaystyle);
		_targetRole.text = p.GetRoleString();
		_targetWage.text = Utils.GetFormattedCurrency(p.Wage);
		_targetCountry.text = p.Nationality;

		if(_badge != null)
		{
			_badge.SetBadge(p.GetClub());
		}

		// Players without a club show the free agent label; the badge above is given the same
		// club, null included.
		if(p.GetClub() == null)
		{
			_targetClub.text = ScriptLocalization.FreeAgent;
		}
		else
		{
			_targetClub.text = p.GetClub().ClubName;
		}

		var myClub = GameController.Instance.GetMyClub();

		if(attractedToYourClubImg != null)
		{
			// Both icons need the user's club; without one they are hidden.
			if(myClub != null && p.IsPlayerAttractedToClub(myClub))
			{
				attractedToYourClubImg.enabled = true;
			}
			else
			{
				attractedToYourClubImg.enabled = false;
			}
		}

		if(loanableImg != null)
		{
			if(myClub != null && p.IsPlayerLoanableByClub(myClub, true))
			{
				loanableImg.enabled = true;
			}
			else
			{
				loanableImg.enabled = false;
			}
		}

		if(_contractExp != null)
		{
			_contractExp.text = p.GetContractExpiryYearString();
		}

		_targetValue.text = Utils.GetFormattedCurrency(p.GetGenericPlayerValuation());

		// Shortlist text and avatar are written only for shortlisted players; for other players
		// they keep what they held before.
		if(TransferMarket.IsShortlisted(p))
		{
			var shortlistStaffMember = TransferMarket.GetShortlistedBy(p);

			if(_shortlistedText != null)
			{
				// StaffType.Max marks an entry added by the user, which shows "You" and the user's
				// own avatar; any other value shows that staff role and the matching staff
				// member's avatar, if the club has one.
				if(shortlistStaffMember == StaffType.Max)
				{
					_shortlistedText.text = ScriptLocalization.You;
				}
				else
				{
					_shortlistedText.text = string.Format("{0}", Utils.GetRoleString(shortlistStaffMember));
				}
			}

			if(_shortlistedAvatar != null)
			{
				if(shortlistStaffMember == StaffType.Max)
				{
					_shortlistedAvatar.SetFromSeed(DataManager.Instance.CurrentUser.avatar);
				}
				else
				{
					if(myClub != null)
					{
						Staff staff = myClub.GetStaffMember(shortlistStaffMember);
						if(staff != null)
						{
							_shortlistedAvatar.SetFromSeed(staff._avatarID);
						}
					}
				}
			}
		}

		if(positionBackground != null)
		{
			positionBackground.color = Utils.GetRoleColour(p.Position);
		}

		if(suspended != null)
		{
    		suspended.SetActive(_player.IsSuspended());
		}

		if(injured != null)
		{
    		injured.SetActive(_player.IsInjured());
		}
	}

	public void Pressed()
	{
		var myClub = GameController.Instance.GetMyClub();
		if(myClub != null)
		{
			// Players at the user's club, or loaned out from it, open the panel at index 17 of
			// MainNav; everyone else, and every press made while there is no user club, falls
			// through to the panel at index 33.
			if(_player.GetClub() == myClub || myClub._squadController.IsLoanedOutFromThisClub(_player))
			{
				var PlayerInfo = PanelManager.Instance.GetPanelGroup("MainNav").m_panels[17] as PlayerInfo_Panel;
				if(PlayerInfo != null && _player != null)
				{
					PlayerInfo.SetPlayer(_player);
					PlayerInfo.BringIn();
				}
				return;
			}
		}

		var PlayerInfo2 = PanelManager.Instance.GetPanelGroup("MainNav").m_panels[33] as PlayerInfo_Panel;
		if(PlayerInfo2 != null && _player != null)
		{
			PlayerInfo2.SetPlayer(_player);
			PlayerInfo2.BringIn();
		}
	}
}
