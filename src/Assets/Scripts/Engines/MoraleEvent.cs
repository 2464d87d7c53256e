// Something in a match that moves a team's or a player's morale
public class MoraleEvent
{
}
