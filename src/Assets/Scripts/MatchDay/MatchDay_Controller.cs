/*
 * Looks up today's fixture in Awake and logs an error if there is none, then brings in the
 * prematch panel in Start.
 */
using UnityEngine;

public class MatchDay_Controller : MonoBehaviour
{
    private Fixture    _matchFixture;

    public BasePanel  PrematchPanel;

    void Awake()
    {
        _matchFixture = GameController.Instance.GetTodaysFixture();
        if (_matchFixture == null)
        {
            Debug.LogError("No valid fixture for today");
        }
    }

    void Start()
    {
        PrematchPanel.BringIn();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
