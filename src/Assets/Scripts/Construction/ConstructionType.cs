// Saved as a byte by ConstructionJob.
public enum ConstructionType
{
    stadium,
    seating,
    facilities,
    trainingGround,
    academy,
    UPGRADE
}
