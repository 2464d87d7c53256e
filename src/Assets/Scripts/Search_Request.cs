/*
 * Holds a searched player's ID, which starts at -1, and its priority.
 */
using UnityEngine;

public class SearchRequest
{
    public int playerID = -1;
    public TransferPrio priority;
}
