/*
 * Models one report row with a sequence number, title, active flag, remark and creation time, each
 * read and written through get and set methods.
 */
using System;

namespace Reporting
{
    class ReportRow:Renrafen.ToolBox.Common.ViewEntityBase
    {
        int sequence;
        public int GetSequence() { return sequence; }
        public void SetSequence(int value) { sequence = value; }
        string title;
        public string GetTitle() { return title; }
        public void SetTitle(string value) { title = value; }
        bool isActive;
        public bool GetIsActive() { return isActive; }
        public void SetIsActive(bool value) { isActive = value; }
        string remark;
        public string GetRemark() { return remark; }
        public void SetRemark(string value) { remark = value; }
        /// <summary>
        /// Stays DateTime.MinValue until SetCreateTime runs, just as sequence stays 0, because the
        /// class assigns no initial values.
        /// </summary>
        DateTime createTime;
        public void SetCreateTime(DateTime value) { createTime = value; }
        public DateTime GetCreateTime() { return createTime; }
    }
}
