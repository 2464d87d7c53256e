/*
 * Turns a formation ID and an outfield slot number into a grid coordinate, then classifies
 * coordinates into playing positions and broad roles. GetPositionOrigin(form, posNum) holds the
 * fixed table; the DefensiveTactic and Mentality overloads call it and shift the result along y,
 * and GetRoleForPos passes the unshifted result to GetPosForPitchCoord. In the tables x runs from
 * 1 to 19 with paired slots at x and 20 - x, while y grows from the goalkeeper at 0 towards the
 * attacking end at 23. All methods are static and share no state, so calls need no order.
 */
using UnityEngine;

public class FormationManager {

    /// <summary>
    /// Plain data holder: a Position keeps an origin pair and a role code that all start at 0, and
    /// Formation keeps a private three-element int array, also zero-filled.
    /// </summary>
    public class Formation
    {
        public class Position
        {
            public int _hOrigin = 0;
            public int _vOrigin = 0;
            public int _role = 0;
        }

        int[] _roleSplit = new int[3];
    }
    /// <summary>
    /// Returns the base origin shifted for the defensive line: DropOff moves y down by 1,
    /// HighPressing up by 2, Balanced leaves it. PitchCoord is a struct (the base method writes
    /// fields of an unassigned local, which C# allows only for structs), so loc is a copy and the
    /// table is untouched. Example: 4-3-3 slot 5 at (10,12) becomes (10,14) under HighPressing,
    /// which GetPosForPitchCoord reads as CM rather than CDM.
    /// </summary>
    public static PitchCoord GetPositionOrigin(FormationID form, int posNum, DefensiveTactic defStrat)
    {
        // Slot 0 is the goalkeeper and skips the shift; without this, DropOff would move the
        // keeper from (10,0) to (10,-1).
        if (posNum == 0)
        {
            return FormationManager.GetPositionOrigin(form, 0);
        }

        PitchCoord loc = FormationManager.GetPositionOrigin(form, posNum);

        // No default branch, so any unlisted DefensiveTactic value leaves loc unchanged. Shifts
        // are not clamped: 4-2-3-1 slot 10 at y = 23 reaches 25 under HighPressing.
        switch(defStrat)
        {
            case DefensiveTactic.DropOff:
                loc.y--;
                break;
            case DefensiveTactic.Balanced:
                break;
            case DefensiveTactic.HighPressing:
                loc.y+=2;
                break;
        }


        return loc;
    }

    /// <summary>
    /// Same pattern as the DefensiveTactic overload but with one-step shifts: Cautious lowers y by
    /// 1, Attacking raises it by 1, Balanced and any unlisted value leave it. Example: 4-4-2 slot 9
    /// at (7,22) becomes (7,23) when Attacking and (7,21) when Cautious, still in the CF band
    /// either way.
    /// </summary>
    public static PitchCoord GetPositionOrigin(FormationID form, int posNum, Mentality ment)
    {
        // Keeps the goalkeeper at (10,0) whatever the mentality, so Cautious cannot push it below
        // zero.
        if (posNum == 0)
        {
            return FormationManager.GetPositionOrigin(form, 0);
        }

        PitchCoord loc = FormationManager.GetPositionOrigin(form, posNum);

        switch(ment)
        {
            case Mentality.Cautious:
                loc.y--;
                break;
            case Mentality.Balanced:
                break;
            case Mentality.Attacking:
                loc.y++;
                break;
        }

        return loc;
    }

    /// <summary>
    /// Core lookup for outfield slots 1 to 10 of each formation. Slots start with the back line
    /// near y = 6 to 9 and mostly rise towards the forwards near y = 21 to 23, though not strictly
    /// (diamond slot 6 sits above slots 7 and 8). An unlisted formation, or a slot outside 0 to 10,
    /// keeps the default (5,0), which GetRoleForPitchCoord would class as GoalKeeper because y is
    /// 0.
    /// </summary>
    public static PitchCoord GetPositionOrigin(FormationID form, int posNum)
    {
        PitchCoord loc;
        loc.x = 5;
        loc.y = 0;

        // Slot 0 is the goalkeeper in every formation, fixed at x = 10, y = 0.
        if (posNum == 0)
        {
            loc.x = 10;
            loc.y = 0;
            return loc;

        }

        switch (form)
        {
            // 4-2-3-1: slots 5 and 6 at y = 13 classify as CM, slot 7 at (10,17) as CAM, and slots
            // 8 and 9 at x = 3 and 17 lie outside the central span 4 to 16 at y = 19, so they give
            // WF; slot 10 is CF.
            case FormationID._4231:
                switch (posNum)
                {
                    case 1: loc.x = 7;
                            loc.y = 6; break;
                    case 2: loc.x = 13;
                            loc.y = 6; break;
                    case 3: loc.x = 1;
                            loc.y = 8; break;
                    case 4: loc.x = 19;
                            loc.y = 8; break;
                    case 5: loc.x = 7;
                            loc.y = 13; break;
                    case 6: loc.x = 13;
                            loc.y = 13; break;
                    case 7: loc.x = 10;
                            loc.y = 17; break;
                    case 8: loc.x = 3;
                            loc.y = 19; break;
                    case 9: loc.x = 17;
                            loc.y = 19; break;
                    case 10: loc.x = 10;
                            loc.y = 23; break;
                }
                break;
            // 4-3-3: one holding slot at (10,12) in the CDM band, a central pair at y = 16 reading
            // as CAM, and wide slots at (2,20) and (18,20) reading as WF.
            case FormationID._433:
                switch (posNum)
                {
                    case 1: loc.x = 7;
                        loc.y = 6;
                        break;
                    case 2:
                        loc.x = 13;
                        loc.y = 6; break;
                    case 3: loc.x = 1;
                        loc.y = 8; break;
                    case 4: loc.x = 19;
                        loc.y = 8; break;
                    case 5: loc.x = 10;
                        loc.y = 12; break;
                    case 6: loc.x = 6;
                        loc.y = 16; break;
                    case 7: loc.x = 14;
                        loc.y = 16; break;
                    case 8: loc.x = 2;
                        loc.y = 20; break;
                    case 9: loc.x = 18;
                        loc.y = 20; break;
                    case 10: loc.x = 10;
                        loc.y = 23; break;
                }
                break;
            // 4-4-2: wide slots 7 and 8 sit at y = 16, below the y = 18 cut, so they classify as
            // WM rather than WF.
            case FormationID._442:
                switch (posNum)
                {
                    case 1: loc.x = 7;
                        loc.y = 6;
                        break;
                    case 2: loc.x = 13;
                        loc.y = 6; break;
                    case 3: loc.x = 1;
                        loc.y = 8; break;
                    case 4: loc.x = 19;
                        loc.y = 8; break;
                    case 5: loc.x = 7;
                        loc.y = 14; break;
                    case 6: loc.x = 13;
                        loc.y = 14; break;
                    case 7: loc.x = 1;
                        loc.y = 16; break;
                    case 8: loc.x = 19;
                        loc.y = 16; break;
                    case 9: loc.x = 7;
                        loc.y = 22; break;
                    case 10: loc.x = 13;
                        loc.y = 22; break;
                }
                break;
            // 4-2-4: wide slots 7 and 8 at y = 21 reach the top band, where GetPosForPitchCoord
            // returns CF whatever the x.
            case FormationID._424:
                switch (posNum)
                {
                    case 1: loc.x = 7;
                        loc.y = 6;
                        break;
                    case 2: loc.x = 13;
                        loc.y = 6; break;
                    case 3: loc.x = 1;
                        loc.y = 8; break;
                    case 4: loc.x = 19;
                        loc.y = 8; break;
                    case 5: loc.x = 7;
                        loc.y = 14; break;
                    case 6: loc.x = 13;
                        loc.y = 14; break;
                    case 7: loc.x = 1;
                        loc.y = 21; break;
                    case 8: loc.x = 19;
                        loc.y = 21; break;
                    case 9: loc.x = 7;
                        loc.y = 22; break;
                    case 10: loc.x = 13;
                        loc.y = 22; break;
                }
                break;
            // 4-1-4-1: slot 5 at (10,11) is CDM; the line of four at y = 16 gives WM at x = 1 and
            // 19 and CAM at x = 7 and 13.
            case FormationID._4141:
                switch (posNum)
                {
                    case 1: loc.x = 7;
                        loc.y = 6;
                        break;
                    case 2: loc.x = 13;
                        loc.y = 6; break;
                    case 3: loc.x = 1;
                        loc.y = 8; break;
                    case 4: loc.x = 19;
                        loc.y = 8; break;
                    case 5: loc.x = 10;
                        loc.y = 11; break;
                    case 6: loc.x = 1;
                        loc.y = 16; break;
                    case 7: loc.x = 7;
                        loc.y = 16; break;
                    case 8: loc.x = 13;
                        loc.y = 16; break;
                    case 9: loc.x = 19;
                        loc.y = 16; break;
                    case 10: loc.x = 10;
                        loc.y = 22; break;
                }
                break;
            // Diamond 4-4-2: slot 6 at (10,17) sits ahead of slots 7 and 8 at y = 15, giving CDM,
            // CAM, CM, CM for slots 5 to 8.
            case FormationID._442D:
                switch (posNum)
                {
                    case 1: loc.x = 7;
                        loc.y = 6;
                        break;
                    case 2: loc.x = 13;
                        loc.y = 6; break;
                    case 3: loc.x = 1;
                        loc.y = 8; break;
                    case 4: loc.x = 19;
                        loc.y = 8; break;
                    case 5: loc.x = 10;
                        loc.y = 11; break;
                    case 6: loc.x = 10;
                        loc.y = 17; break;
                    case 7: loc.x = 5;
                        loc.y = 15; break;
                    case 8: loc.x = 15;
                        loc.y = 15; break;
                    case 9: loc.x = 7;
                        loc.y = 23; break;
                    case 10: loc.x = 13;
                        loc.y = 23; break;
                }
                break;
            // 4-5-1: CDM at (10,12), a central pair at y = 14 as CM and a wide pair at (1,16) and
            // (19,16) as WM.
            case FormationID._451:
                switch (posNum)
                {
                    case 1: loc.x = 7;
                        loc.y = 6;
                        break;
                    case 2: loc.x = 13;
                        loc.y = 6; break;
                    case 3: loc.x = 1;
                        loc.y = 8; break;
                    case 4: loc.x = 19;
                        loc.y = 8; break;
                    case 5: loc.x = 10;
                        loc.y = 12; break;
                    case 6: loc.x = 6;
                        loc.y = 14; break;
                    case 7: loc.x = 14;
                        loc.y = 14; break;
                    case 8: loc.x = 1;
                        loc.y = 16; break;
                    case 9: loc.x = 19;
                        loc.y = 16; break;
                    case 10: loc.x = 10;
                        loc.y = 23; break;
                }
                break;
            // 5-4-1: five defenders at y = 6 and 7, slots 4 and 5 at x = 1 and 19 giving FB;
            // midfield slots 8 and 9 at x = 4 and 16 lie inside the central span, so they give CM,
            // not WM.
            case FormationID._541:
                switch (posNum)
                {
                    case 1: loc.x = 10;
                        loc.y = 6;
                        break;
                    case 2: loc.x = 5;
                        loc.y = 6; break;
                    case 3: loc.x = 15;
                        loc.y = 6; break;
                    case 4: loc.x = 1;
                        loc.y = 7; break;
                    case 5: loc.x = 19;
                        loc.y = 7; break;
                    case 6: loc.x = 8;
                        loc.y = 13; break;
                    case 7: loc.x = 12;
                        loc.y = 13; break;
                    case 8: loc.x = 4;
                        loc.y = 15; break;
                    case 9: loc.x = 16;
                        loc.y = 15; break;
                    case 10: loc.x = 10;
                        loc.y = 22; break;
                }
                break;
            // 3-4-3: slots 2 and 3 at x = 4 and 16 still count as CB; slots 8 and 9 at y = 22
            // classify as CF because the top band ignores x.
            case FormationID._343:
                switch (posNum)
                {
                    case 1: loc.x = 10;
                        loc.y = 6;
                        break;
                    case 2: loc.x = 4;
                        loc.y = 7; break;
                    case 3: loc.x = 16;
                        loc.y = 7; break;
                    case 4: loc.x = 7;
                        loc.y = 13; break;
                    case 5: loc.x = 13;
                        loc.y = 13; break;
                    case 6: loc.x = 1;
                        loc.y = 15; break;
                    case 7: loc.x = 19;
                        loc.y = 15; break;
                    case 8: loc.x = 4;
                        loc.y = 22; break;
                    case 9: loc.x = 16;
                        loc.y = 22; break;
                    case 10: loc.x = 10;
                        loc.y = 23; break;
                }
                break;
            // 4-3-2-1: full-backs sit at y = 9 instead of 8, still inside the defensive band that
            // ends below y = 10.
            case FormationID._4321:
                switch (posNum)
                {
                    case 1: loc.x = 7;
                        loc.y = 6;
                        break;
                    case 2: loc.x = 13;
                        loc.y = 6; break;
                    case 3: loc.x = 1;
                        loc.y = 9; break;
                    case 4: loc.x = 19;
                        loc.y = 9; break;
                    case 5: loc.x = 10;
                        loc.y = 11; break;
                    case 6: loc.x = 4;
                        loc.y = 13; break;
                    case 7: loc.x = 16;
                        loc.y = 13; break;
                    case 8: loc.x = 7;
                        loc.y = 17; break;
                    case 9: loc.x = 13;
                        loc.y = 17; break;
                    case 10: loc.x = 10;
                        loc.y = 23; break;
                }
                break;
            // 4-4-1-1: slot 9 at (10,16) classifies as CAM, one row above the wide midfielders at
            // y = 15.
            case FormationID._4411:
                switch (posNum)
                {
                    case 1: loc.x = 7;
                        loc.y = 6;
                        break;
                    case 2: loc.x = 13;
                        loc.y = 6; break;
                    case 3: loc.x = 1;
                        loc.y = 8; break;
                    case 4: loc.x = 19;
                        loc.y = 8; break;
                    case 5: loc.x = 7;
                        loc.y = 13; break;
                    case 6: loc.x = 13;
                        loc.y = 13; break;
                    case 7: loc.x = 1;
                        loc.y = 15; break;
                    case 8: loc.x = 19;
                        loc.y = 15; break;
                    case 9: loc.x = 10;
                        loc.y = 16; break;
                    case 10: loc.x = 10;
                        loc.y = 23; break;
                }
                break;
            // 5-3-2: all three midfielders at y = 13 and 14 give CM, and the front pair at y = 21
            // is on the first CF row.
            case FormationID._532:
                switch (posNum)
                {
                    case 1: loc.x = 10;
                        loc.y = 6;
                        break;
                    case 2: loc.x = 5;
                        loc.y = 6; break;
                    case 3: loc.x = 15;
                        loc.y = 6; break;
                    case 4: loc.x = 1;
                        loc.y = 7; break;
                    case 5: loc.x = 19;
                        loc.y = 7; break;
                    case 6: loc.x = 10;
                        loc.y = 13; break;
                    case 7: loc.x = 5;
                        loc.y = 14; break;
                    case 8: loc.x = 15;
                        loc.y = 14; break;
                    case 9: loc.x = 7;
                        loc.y = 21; break;
                    case 10: loc.x = 13;
                        loc.y = 21; break;
                }
                break;
            // 3-5-2: the whole back three sits at y = 7; slots 4 and 5 at y = 12 fall in the CDM
            // band and slot 8 at (10,17) in the CAM band.
            case FormationID._352:
                switch (posNum)
                {
                    case 1: loc.x = 10;
                        loc.y = 7;
                        break;
                    case 2: loc.x = 4;
                        loc.y = 7; break;
                    case 3: loc.x = 16;
                        loc.y = 7; break;
                    case 4: loc.x = 7;
                        loc.y = 12; break;
                    case 5: loc.x = 13;
                        loc.y = 12; break;
                    case 6: loc.x = 1;
                        loc.y = 14; break;
                    case 7: loc.x = 19;
                        loc.y = 14; break;
                    case 8: loc.x = 10;
                        loc.y = 17; break;
                    case 9: loc.x = 5;
                        loc.y = 22; break;
                    case 10: loc.x = 15;
                        loc.y = 22; break;
                }
                break;
            // 3-4-2-1: slots 8 and 9 at (5,20) and (15,20) stay CAM, since y = 20 is the last row
            // below the CF band.
            case FormationID._3421:
                switch (posNum)
                {
                    case 1: loc.x = 10;
                        loc.y = 6;
                        break;
                    case 2: loc.x = 4;
                        loc.y = 7; break;
                    case 3: loc.x = 16;
                        loc.y = 7; break;
                    case 4: loc.x = 7;
                        loc.y = 13; break;
                    case 5: loc.x = 13;
                        loc.y = 13; break;
                    case 6: loc.x = 1;
                        loc.y = 15; break;
                    case 7: loc.x = 19;
                        loc.y = 15; break;
                    case 8: loc.x = 5;
                        loc.y = 20; break;
                    case 9: loc.x = 15;
                        loc.y = 20; break;
                    case 10: loc.x = 10;
                        loc.y = 23; break;
                }
                break;
            // 3-4-1-2: slot 8 at (10,18) is CAM, with slots 9 and 10 at y = 23.
            case FormationID._3412:
                switch (posNum)
                {
                    case 1: loc.x = 10;
                        loc.y = 6;
                        break;
                    case 2: loc.x = 4;
                        loc.y = 7; break;
                    case 3: loc.x = 16;
                        loc.y = 7; break;
                    case 4: loc.x = 7;
                        loc.y = 13; break;
                    case 5: loc.x = 13;
                        loc.y = 13; break;
                    case 6: loc.x = 1;
                        loc.y = 15; break;
                    case 7: loc.x = 19;
                        loc.y = 15; break;
                    case 8: loc.x = 10;
                        loc.y = 18; break;
                    case 9: loc.x = 7;
                        loc.y = 23; break;
                    case 10: loc.x = 13;
                        loc.y = 23; break;
                }
                break;
            // 3-3-4: wide slots 7 and 8 at y = 22 and central slots 9 and 10 at y = 23 all
            // classify as CF.
            case FormationID._334:
                switch (posNum)
                {
                    case 1: loc.x = 10;
                        loc.y = 6;
                        break;
                    case 2: loc.x = 4;
                        loc.y = 7; break;
                    case 3: loc.x = 16;
                        loc.y = 7; break;
                    case 4: loc.x = 10;
                        loc.y = 13; break;
                    case 5: loc.x = 5;
                        loc.y = 14; break;
                    case 6: loc.x = 15;
                        loc.y = 14; break;
                    case 7: loc.x = 2;
                        loc.y = 22; break;
                    case 8: loc.x = 18;
                        loc.y = 22; break;
                    case 9: loc.x = 7;
                        loc.y = 23; break;
                    case 10: loc.x = 13;
                        loc.y = 23; break;
                }
                break;
        }


        return loc;
    }

    /// <summary>
    /// Defender count per formation; together with GetMidfielderCount and GetForwardCount the three
    /// sum to 10 for each listed formation, matching slots 1 to 10. These counts are written
    /// separately from the coordinate table, not derived from it. Unlisted formations return 0.
    /// </summary>
    private static int GetDefenderCount(FormationID form)
    {
        switch (form)
        {
            case FormationID._352: return 3;
            case FormationID._343: return 3;
            case FormationID._334: return 3;
            case FormationID._3412: return 3;
            case FormationID._3421: return 3;
            case FormationID._451: return 4;
            case FormationID._442: return 4;
            case FormationID._424: return 4;
            case FormationID._442D: return 4;
            case FormationID._433: return 4;
            case FormationID._4231: return 4;
            case FormationID._532: return 5;
            case FormationID._4411: return 4;
            case FormationID._4141: return 4;
            case FormationID._541: return 5;
            case FormationID._4321: return 4;
        }
        return 0;
    }

    /// <summary>
    /// Multi-line midfields are folded together: 4-2-3-1, 4-1-4-1 and 4-3-2-1 each give 5. Returns
    /// 0 for an unlisted formation.
    /// </summary>
    private static int GetMidfielderCount(FormationID form)
    {
        switch (form)
        {
            case FormationID._352: return 5;
            case FormationID._343: return 4;
            case FormationID._334: return 3;
            case FormationID._3412: return 4;
            case FormationID._3421: return 4;
            case FormationID._451: return 5;
            case FormationID._442: return 4;
            case FormationID._424: return 2;
            case FormationID._442D: return 4;
            case FormationID._4141: return 5;
            case FormationID._433: return 3;
            case FormationID._4231: return 5;
            case FormationID._532: return 3;
            case FormationID._4411: return 5;
            case FormationID._541: return 4;
            case FormationID._4321: return 5;
        }
        return 0;
    }

    /// <summary>
    /// 3-4-1-2 and 3-4-2-1 both give 3 forwards while 4-3-2-1 gives 1. Returns 0 for an unlisted
    /// formation.
    /// </summary>
    private static int GetForwardCount(FormationID form)
    {
        switch (form)
        {
            case FormationID._352: return 2;
            case FormationID._343: return 3;
            case FormationID._334: return 4;
            case FormationID._3412: return 3;
            case FormationID._3421: return 3;
            case FormationID._451: return 1;
            case FormationID._442: return 2;
            case FormationID._424: return 4;
            case FormationID._442D: return 2;
            case FormationID._4141: return 1;
            case FormationID._433: return 3;
            case FormationID._4231: return 1;
            case FormationID._532: return 2;
            case FormationID._4411: return 1;
            case FormationID._541: return 1;
            case FormationID._4321: return 1;
        }
        return 0;
    }

    /// <summary>
    /// Classifies the base, unshifted origin. Slot 0 is answered directly because (10,0) would
    /// otherwise fall in the defensive band with a central x and come back as CB.
    /// </summary>
    public static PlayingPosition GetRoleForPos(FormationID form, int posID)
    {
        if(posID == 0)
        {
            return PlayingPosition.GK;
        }

        PitchCoord loc = GetPositionOrigin(form, posID);

        return GetPosForPitchCoord(loc);

    }

    /// <summary>
    /// Classifies by y bands: below 10 defence, 10 to 12 CDM, 13 to 15 midfield, 16 to 20 attacking
    /// or wide, 21 and above CF; where x is tested, central means 4 to 16 inclusive. GK is never
    /// returned, and a negative y from a shifted coordinate falls into the defensive band.
    /// </summary>
    public static PlayingPosition GetPosForPitchCoord(PitchCoord loc)
    {
        if(loc.y < 10)
        {
            // Example: (1,8) and (19,8) give FB while (7,6) gives CB; x = 3 or 17 already counts
            // as wide.
            if(loc.x > 3 && loc.x < 17)
            {
                return PlayingPosition.CB;
            } else
            {
                return PlayingPosition.FB;
            }
        }
        else if (loc.y < 13)
        {
            return PlayingPosition.CDM;
        }
        else if (loc.y < 16)
        {
            if (loc.x > 3 && loc.x < 17)
            {
                return PlayingPosition.CM;
            }
            else
            {
                // Example: 4-3-2-1 slots 6 and 7 at x = 4 and 16 are still central and give CM;
                // only x up to 3 or from 17 gives WM.
                return PlayingPosition.WM;
            }
        }
        else if(loc.y < 21)
        {
            if (loc.x > 3 && loc.x < 17)
            {
                return PlayingPosition.CAM;
            }
            else
            {
                // Wide slots in this band split at y = 18: 4-4-2 slots at y = 16 give WM, 4-2-3-1
                // slots at y = 19 give WF.
                if(loc.y < 18)
                    return PlayingPosition.WM;
                else
                    return PlayingPosition.WF;
            }
        }
        else
        {
            // Every row from y = 21 up is CF regardless of x, including the wide 4-2-4 slots at y
            // = 21.
            return PlayingPosition.CF;
        }
    }

    /// <summary>
    /// Coarser grouping on the same y bands as GetPosForPitchCoord: CB and FB rows give Defender,
    /// CDM, CM, WM and CAM rows give Midfielder, WF and CF rows give Forward. GoalKeeper is
    /// returned only for y exactly 0 at any x, so the default (5,0) qualifies too, while a negative
    /// y counts as Defender.
    /// </summary>
    public static PlayerRole GetRoleForPitchCoord(PitchCoord loc)
    {
        if(loc.y == 0)
        {
            return PlayerRole.GoalKeeper;
        }
        else if (loc.y < 10)
        {
            return PlayerRole.Defender;
        }
        else if (loc.y < 16)
        {
            // x is ignored up to y = 15, so the CDM band and wide rows alike give Midfielder.
            return PlayerRole.Midfielder;
        }
        else if (loc.y < 21)
        {
            if (loc.x > 3 && loc.x < 17)
            {
                return PlayerRole.Midfielder;
            }
            else
            {
                if (loc.y < 18)
                    return PlayerRole.Midfielder;
                else
                    return PlayerRole.Forward;
            }
        }
        else
        {
            return PlayerRole.Forward;
        }
    }

    /// <summary>
    /// Dashed display name for each formation; the diamond shows as 4-4D-2. Any value not listed
    /// returns null, which callers must handle.
    /// </summary>
    public static string GetFormationString(FormationID formation)
    {
        switch(formation)
        {
            case FormationID._352: return "3-5-2";
            case FormationID._343: return "3-4-3";
            case FormationID._451: return "4-5-1";
            case FormationID._442: return "4-4-2";
            case FormationID._442D: return "4-4D-2";
            case FormationID._4141: return "4-1-4-1";
            case FormationID._433: return "4-3-3";
            case FormationID._4231: return "4-2-3-1";
            case FormationID._4321: return "4-3-2-1";
            case FormationID._4411: return "4-4-1-1";
            case FormationID._532: return "5-3-2";
            case FormationID._541: return "5-4-1";
            case FormationID._424: return "4-2-4";
            case FormationID._334: return "3-3-4";
            case FormationID._3412: return "3-4-1-2";
            case FormationID._3421: return "3-4-2-1";
        }

        return null;
    }

    /// <summary>
    /// Parses undashed codes such as 442D, not the dashed text from GetFormationString, so the two
    /// are not inverses. Matching is exact and case-sensitive, and any unmatched string, including
    /// null, returns FormationID._433 rather than failing.
    /// </summary>
    public static FormationID GetFormationFromString(string form)
    {
        switch(form)
        {
            case "433": return FormationID._433;
            case "451": return FormationID._451;
            case "4231": return FormationID._4231;
            case "442": return FormationID._442;
            case "442D": return FormationID._442D;
            case "4141": return FormationID._4141;
            case "343": return FormationID._343;
            case "4321": return FormationID._4321;
            case "352": return FormationID._352;
            case "541": return FormationID._541;
            case "4411": return FormationID._4411;
            case "532": return FormationID._532;
            case "424": return FormationID._424;
            case "334": return FormationID._334;
            case "3412": return FormationID._3412;
            case "3421": return FormationID._3421;
        }
        return FormationID._433;
    }

    private static int[,] GenerateCoverageGrid(FormationID form)
    {
        int[,] grid = new int[3, 29];

        for(int i = 1; i <= 10; i++)
        {
            PitchCoord origin = GetPositionOrigin(form, i);
        }

        return grid;
    }
}
