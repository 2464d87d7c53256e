using I2.Loc;
using UnityEngine;

// The injuries a player can pick up in a match. A player's _injuryIndex points into this table.
// An injured player's fitness is set to 10 and he is back in training at 60, gaining his injury's
// heal rate (times his club's healing modifier) in fitness each day.
// 1 (cruciate ligament) and 3 (fractured ankle) are the long-term injuries that can end a veteran's career.
public static class InjuryData
{
    private const float c_fitnessToRecover = 50f;

    private struct Injury
    {
        public int typicalDays;
        public int frequency;

        public Injury(int typicalDays, int frequency)
        {
            this.typicalDays = typicalDays;
            this.frequency = frequency;
        }
    }

    private static readonly Injury[] s_injuries =
    {
        new Injury(4, 14),   // DeadLeg
        new Injury(210, 1),   // AnteriorCruciateLigamentTear
        new Injury(10, 12),   // TightHamstring
        new Injury(120, 1),   // FracturedAnkle
        new Injury(7, 12),   // TightCalf
        new Injury(8, 10),   // TightGroin
        new Injury(4, 10),   // StiffBack
        new Injury(21, 5),   // MinorGroinTear
        new Injury(42, 3),   // MedicalLigamentStrain
        new Injury(35, 2),   // DislocatedShoulder
        new Injury(60, 2),   // FracturedMetatarsal
        new Injury(10, 4),   // MildConcussion
        new Injury(14, 4),   // SprainedWrist
        new Injury(28, 3),   // AchillesTendonitis
        new Injury(6, 8),   // SoreHip
        new Injury(7, 10),   // TightThigh
        new Injury(10, 4),   // NeckStrain
        new Injury(5, 8),   // StiffGroin
        new Injury(7, 6),   // Swollen_Heel
        new Injury(5, 5),   // MinorHeadInjury
        new Injury(45, 2)    // DislocatedAnkle
    };

    public static sbyte GetRandomInjury()
    {
        int total = 0;
        for (int i = 0; i < s_injuries.Length; i++)
        {
            total += s_injuries[i].frequency;
        }

        int pick = Random.Range(0, total);
        for (int i = 0; i < s_injuries.Length; i++)
        {
            pick -= s_injuries[i].frequency;
            if (pick < 0)
            {
                return (sbyte)i;
            }
        }
        return 0;
    }

    public static string GetInjuryName(sbyte injury)
    {
        switch (injury)
        {
            case 0: return ScriptLocalization.DeadLeg;
            case 1: return ScriptLocalization.AnteriorCruciateLigamentTear;
            case 2: return ScriptLocalization.TightHamstring;
            case 3: return ScriptLocalization.FracturedAnkle;
            case 4: return ScriptLocalization.TightCalf;
            case 5: return ScriptLocalization.TightGroin;
            case 6: return ScriptLocalization.StiffBack;
            case 7: return ScriptLocalization.MinorGroinTear;
            case 8: return ScriptLocalization.MedicalLigamentStrain;
            case 9: return ScriptLocalization.DislocatedShoulder;
            case 10: return ScriptLocalization.FracturedMetatarsal;
            case 11: return ScriptLocalization.MildConcussion;
            case 12: return ScriptLocalization.SprainedWrist;
            case 13: return ScriptLocalization.AchillesTendonitis;
            case 14: return ScriptLocalization.SoreHip;
            case 15: return ScriptLocalization.TightThigh;
            case 16: return ScriptLocalization.NeckStrain;
            case 17: return ScriptLocalization.StiffGroin;
            case 18: return ScriptLocalization.Swollen_Heel;
            case 19: return ScriptLocalization.MinorHeadInjury;
            case 20: return ScriptLocalization.DislocatedAnkle;
            default: return string.Empty;
        }
    }

    // Fitness regained per day
    public static float GetInjuryHealRate(sbyte injury)
    {
        if (injury < 0 || injury >= s_injuries.Length)
        {
            return c_fitnessToRecover;
        }
        return c_fitnessToRecover / s_injuries[injury].typicalDays;
    }
}
