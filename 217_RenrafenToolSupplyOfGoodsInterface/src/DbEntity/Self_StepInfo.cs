/*
 * Maps one row of the step information table onto typed properties. Every property reads and
 * writes a named column in the EntityCustom store built in the constructor, converting on read
 * with DataConvert, so the object keeps no row data outside that store. The column keys are the
 * columns created by UpdateDbSql's 1.00.01 script, and a key that differs from a table column will
 * not map to it. The row holds the source side, the import, tranSort and tranDetail success and
 * failure counts, the export side, a state, and a shop id and name.
 */
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.SupplyOfGoods.DbEntity
{
    /// <summary>
    /// 流程信息(Self_StepInfo表)，每个用户一行；SelectPackageService.Clear删除它
    /// </summary>
    public class Self_StepInfo : BaseEntity
    {
        /// <summary>
        /// This is the only storage for the row; the EntityCustom override returns this same
        /// instance, so code reading EntityCustom sees exactly the values the properties have set.
        /// </summary>
        private EntityCustom entityCus = null;

        public Self_StepInfo()
        {
            // A new store is created for each instance, so setting a property on one Self_StepInfo
            // never changes another.
            this.entityCus = new EntityCustom("Self_StepInfo");
        }

        public override EntityCustom EntityCustom { get { return this.entityCus; } }

        public int Id
        {
            // Id maps to the identity primary key column, whose value the database assigns on
            // insert.
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public string Curusername
        {
            get { return DataConvert.ToString(this.entityCus["curUserName"]); }
            set { this.entityCus["curUserName"] = value; }
        }

        public int ProgressStep
        {
            // progressStep is a plain int with no range check here; any value set is stored as
            // given.
            get { return DataConvert.ToInt(this.entityCus["progressStep"]); }
            set { this.entityCus["progressStep"] = value; }
        }

        public int Sourcesys
        {
            get { return DataConvert.ToInt(this.entityCus["sourceSys"]); }
            set { this.entityCus["sourceSys"] = value; }
        }

        public string Sourcefilename
        {
            get { return DataConvert.ToString(this.entityCus["sourceFileName"]); }
            set { this.entityCus["sourceFileName"] = value; }
        }

        public string Sourcephotopath
        {
            get { return DataConvert.ToString(this.entityCus["sourcePhotoPath"]); }
            set { this.entityCus["sourcePhotoPath"] = value; }
        }

        /// <summary>
        /// The counts are stored as independent ints; nothing here keeps the success and failure
        /// counts summing to Sourcefilerecordcnt.
        /// </summary>
        public int Sourcefilerecordcnt
        {
            get { return DataConvert.ToInt(this.entityCus["sourceFileRecordCnt"]); }
            set { this.entityCus["sourceFileRecordCnt"] = value; }
        }

        public int Importsuccesscnt
        {
            get { return DataConvert.ToInt(this.entityCus["importSuccessCnt"]); }
            set { this.entityCus["importSuccessCnt"] = value; }
        }

        public int ImportFailureCnt
        {
            get { return DataConvert.ToInt(this.entityCus["importFailureCnt"]); }
            set { this.entityCus["importFailureCnt"] = value; }
        }

        public int Transortsuccesscnt
        {
            get { return DataConvert.ToInt(this.entityCus["tranSortSuccessCnt"]); }
            set { this.entityCus["tranSortSuccessCnt"] = value; }
        }

        public int TransortFailureCnt
        {
            get { return DataConvert.ToInt(this.entityCus["tranSortFailureCnt"]); }
            set { this.entityCus["tranSortFailureCnt"] = value; }
        }

        public int Trandetailsuccesscnt
        {
            get { return DataConvert.ToInt(this.entityCus["tranDetailSuccessCnt"]); }
            set { this.entityCus["tranDetailSuccessCnt"] = value; }
        }

        public int TrandetailFailureCnt
        {
            get { return DataConvert.ToInt(this.entityCus["tranDetailFailureCnt"]); }
            set { this.entityCus["tranDetailFailureCnt"] = value; }
        }

        public int Exportsys
        {
            get { return DataConvert.ToInt(this.entityCus["exportSys"]); }
            set { this.entityCus["exportSys"] = value; }
        }

        public string Exportfilename
        {
            get { return DataConvert.ToString(this.entityCus["exportFileName"]); }
            set { this.entityCus["exportFileName"] = value; }
        }

        public string Exportphotopath
        {
            get { return DataConvert.ToString(this.entityCus["exportPhotoPath"]); }
            set { this.entityCus["exportPhotoPath"] = value; }
        }

        public int Exportsuccesscnt
        {
            get { return DataConvert.ToInt(this.entityCus["exportSuccessCnt"]); }
            set { this.entityCus["exportSuccessCnt"] = value; }
        }

        public int ExportFailureCnt
        {
            get { return DataConvert.ToInt(this.entityCus["exportFailureCnt"]); }
            set { this.entityCus["exportFailureCnt"] = value; }
        }

        public int State
        {
            get { return DataConvert.ToInt(this.entityCus["state"]); }
            set { this.entityCus["state"] = value; }
        }

        public int ShopId
        {
            get { return DataConvert.ToInt(this.entityCus["shopId"]); }
            set { this.entityCus["shopId"] = value; }
        }

        /// <summary>
        /// shopName is declared nvarchar(100) in the table script, while the file and photo path
        /// columns are nvarchar(500).
        /// </summary>
        public string ShopName
        {
            get { return DataConvert.ToString(this.entityCus["shopName"]); }
            set { this.entityCus["shopName"] = value; }
        }
    }
}
