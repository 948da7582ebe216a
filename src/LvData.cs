/*
 * Level record pairing a copy id with execution group ids.
 */
using System.Collections.Generic;

public class LvData : DataBase
{
    public int copyId;
    public List<int> exe_grp_id = new List<int>();
}
