/*
 * One row of the sort-mapping screen, as SetSortService fills it. The properties ending in 1
 * describe a source sort and its system, and those ending in 2 describe the chosen target sort.
 * DtSysSort holds the candidate target sorts as a table with Name and Id columns, or null when
 * there are none.
 */
using System.Data;

namespace Renrafen.Tool.ComModule.TransSort.ViewEntity
{
    public class SetSortViewEntity
    {
        public int SortId1
        {
            get;
            set;
        }

        public string SysName1
        {
            get;
            set;
        }

        public string SortPath1
        {
            get;
            set;
        }

        public string SortName1
        {
            get;
            set;
        }

        public string SysName2
        {
            get;
            set;
        }

        public string SortPath2
        {
            get;
            set;
        }

        public DataTable DtSysSort
        {
            get;
            set;
        }

        public int SortId2
        {
            get;
            set;
        }
    }
}
