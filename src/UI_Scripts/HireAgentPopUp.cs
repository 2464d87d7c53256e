/*
 * Shows the agents that can be hired, with each one's avatar, name, coin cost and reputation boost
 * taken from Utils by index, and disables the button of the agent already hired. A choice is
 * passed to StoreManager.HireAgent. On success, listeners are told through AgentChangedEvent and
 * the popup closes; on failure the buy-coins panel opens.
 */
using I2.Loc;
using System;
using UnityEngine;
using UnityEngine.UI;

public class HireAgentPopUp : BasePanel
{
    public Avatar[] avatars;
    public Text[] names;
    public Text[] cost;
    public Text[] repBoost;
    public Button[] agentBtns;

    /// <summary>
    /// Static, so any listener can subscribe without a reference to the popup. It fires only after
    /// a successful hire.
    /// </summary>
    public static Action AgentChangedEvent;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if(calledByManager)
        {
            for (int i = 0; i < avatars.Length; i++)
            {
                avatars[i].SetFromSeed(Utils.GetAgentAvatar(i));
            }

            for (int i = 0; i < names.Length; i++)
            {
                names[i].text = Utils.GetAgentName(i);
            }

            for (int i = 0; i < cost.Length; i++)
            {
                cost[i].text = string.Format("{0:n0}", Utils.GetAgentCost(i));
            }

            for (int i = 0; i < repBoost.Length; i++)
            {
                repBoost[i].text = ScriptLocalization.RepBoost + " +" + Utils.GetAgentRepBoost(i);
            }

            int curAgent = DataManager.Instance.CurrentUser.GetAgent();

            // Button index i is treated as agent number i, the same number passed to
            // OnAgentSelected and compared with GetAgent().
            for (int i = 0; i < agentBtns.Length; i++)
            {
                if(curAgent == i)
                {
                    agentBtns[i].interactable = false;
                    
                }
                else
                {
                    agentBtns[i].interactable = true;
                }
            }
        }
    }

    public void OnAgentSelected(int agent)
    {
        if(StoreManager.HireAgent(agent))
        {
            if (AgentChangedEvent != null)
            {
                AgentChangedEvent();
            }
            Dismiss();
        }
        else
        {
            PanelManager.Instance.ShowBuyCoinsPanel(true);
        }
    }
}
