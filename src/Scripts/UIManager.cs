// Blocks touch input while panels are moving. Each LockInput is matched by an UnlockInput
// (a panel locks when its transition starts and unlocks when it ends), so locks are counted.
public class UIManager
{
    private static UIManager s_instance;

    private int m_lockCount;

    public static UIManager Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new UIManager();
            }
            return s_instance;
        }
    }

    public void LockInput()
    {
        m_lockCount++;
    }

    public void UnlockInput()
    {
        if (m_lockCount > 0)
        {
            m_lockCount--;
        }
    }

    public bool InputLocked()
    {
        return m_lockCount > 0;
    }
}
