// Stands in for the larger system's workflow module (Workflow): runs in WF_RUN, one routing row per person in WF_RUN_ROUTING_HISTORY (STATUS 0 pending, 1 completed, 2 closed).
using System;
using System.Data;
using System.Text.RegularExpressions;
using Shared;

namespace Workflow
{
    public class cWorkFlow
    {
        private Tools oTools;

        public cWorkFlow(ref Tools roTools)
        {
            oTools = roTools;
        }

        /// <summary>Starts one run for the object, routed to each LOGIN_NAME of voActionees (routing 1, one sub-routing each).</summary>
        public int Assign(int viObjectId, string vsModule, int vi1, int vi2, int vi3, int vi4, int vi5, int vi6, int vi7, DataSet voActionees, string vsInstruction, int viPriority, ref string rsErr, bool vb)
        {
            try
            {
                int iRows = 0;
                int iRunId = Convert.ToInt32(oTools.GetScalarParam("select coalesce(max(RUN_ID), 0) + 1 from WF_RUN", null));
                if (oTools.ExecuteParam("insert into WF_RUN (RUN_ID, OBJECT_ID, OBJECT_TYPE, PARENT_OBJECT_ID, STATUS, INSTRUCTION, PRIORITY, CREATED_BY, CREATED_ON) " +
                    "select @p0, @p1, @p2, (select max(MOM_ID) from MOM_DETAILS where ITEM_ID = @p1), 0, @p3, @p4, @p5, localtimestamp",
                    new object[] { iRunId, viObjectId, vsModule, vsInstruction, viPriority, oTools.LoginName }, ref iRows, ref rsErr) != 1)
                    return -1;
                // The routing ids are unique over all runs: the workspace finds its rows by ROUTING_ID and ROUTING_SUB_ID alone.
                int iRoutingId = Convert.ToInt32(oTools.GetScalarParam("select coalesce(max(ROUTING_ID), 0) + 1 from WF_RUN_ROUTING_HISTORY", null));
                int iSubId = 1;
                foreach (DataRow oRow in voActionees.Tables[0].Rows)
                {
                    if (oTools.ExecuteParam("insert into WF_RUN_ROUTING_HISTORY (RUN_ID, ROUTING_ID, ROUTING_SUB_ID, SENT_BY, SENT_TO, SENT_TO_STAGE_ID, SENT_ON, STATUS, IS_READ, FOLDER_ID) " +
                        "values (@p0, @p4, @p1, @p2, @p3, 1, localtimestamp, 0, 0, 0)",
                        new object[] { iRunId, iSubId++, oTools.LoginName, oRow["LOGIN_NAME"].ToString().Trim().ToUpper(), iRoutingId }, ref iRows, ref rsErr) != 1)
                        return -1;
                }
                return 1;
            }
            catch (Exception ex)
            {
                rsErr = ex.Message;
                return -1;
            }
        }

        /// <summary>Closes every pending routing of the meeting's runs.</summary>
        public int CloseMOM(int viMomId, string vsModule, string vsAction, ref string rsErr)
        {
            return CloseRuns("PARENT_OBJECT_ID", viMomId, 2, vsModule, vsAction, ref rsErr);
        }

        /// <summary>Closes every pending routing of the object's runs (an action item closed for everyone).</summary>
        public int CloseObject(int viObjectId, string vsModule, string vsAction, ref string rsErr)
        {
            return CloseRuns("OBJECT_ID", viObjectId, 1, vsModule, vsAction, ref rsErr);
        }

        /// <summary>Completes the pending routings of the runs whose vsKeyColumn is viKey, then gives those runs viRunStatus.</summary>
        private int CloseRuns(string vsKeyColumn, int viKey, int viRunStatus, string vsModule, string vsAction, ref string rsErr)
        {
            int iRows = 0;
            return oTools.ExecuteParam("update WF_RUN_ROUTING_HISTORY set STATUS = 2, COMPLETED_ON = localtimestamp, ROUTING_COMMENTS = @p2 " +
                "where STATUS = 0 and RUN_ID in (select RUN_ID from WF_RUN where " + vsKeyColumn + " = @p0 and OBJECT_TYPE = @p1); " +
                "update WF_RUN set STATUS = @p3 where STATUS = 0 and " + vsKeyColumn + " = @p0 and OBJECT_TYPE = @p1",
                new object[] { viKey, vsModule, vsAction, viRunStatus }, ref iRows, ref rsErr);
        }

        /// <summary>The login's pending routing of the object; 1 when there is one.</summary>
        public int GetRunId_RoutingId_RoutingsubId(int viObjectId, string vsModule, ref int riRoutingId, ref int riRoutingSubId, ref int riRunId, ref string rsErr)
        {
            DataTable oDt = null;
            if (oTools.GetDataParam("select h.RUN_ID, h.ROUTING_ID, h.ROUTING_SUB_ID from WF_RUN r join WF_RUN_ROUTING_HISTORY h on h.RUN_ID = r.RUN_ID " +
                "where r.OBJECT_ID = @p0 and r.OBJECT_TYPE = @p1 and h.STATUS = 0 and upper(h.SENT_TO) = @p2 order by h.RUN_ID desc",
                new object[] { viObjectId, vsModule, oTools.LoginName }, ref oDt, ref rsErr) != 1)
                return -1;
            if (oDt.Rows.Count == 0)
                return 0;
            riRunId = Convert.ToInt32(oDt.Rows[0]["RUN_ID"]);
            riRoutingId = Convert.ToInt32(oDt.Rows[0]["ROUTING_ID"]);
            riRoutingSubId = Convert.ToInt32(oDt.Rows[0]["ROUTING_SUB_ID"]);
            return 1;
        }

        /// <summary>Completes one routing row; the run completes when none of its rows is pending.</summary>
        public int CompleteRouting(int viRunId, int viRoutingId, int viRoutingSubId, string vsComments, ref string rsErr)
        {
            int iRows = 0;
            return oTools.ExecuteParam("update WF_RUN_ROUTING_HISTORY set STATUS = 1, COMPLETED_ON = localtimestamp, ROUTING_COMMENTS = @p3 " +
                "where RUN_ID = @p0 and ROUTING_ID = @p1 and ROUTING_SUB_ID = @p2 and STATUS = 0; " +
                "update WF_RUN set STATUS = 1 where RUN_ID = @p0 and STATUS = 0 and not exists (select 1 from WF_RUN_ROUTING_HISTORY where RUN_ID = @p0 and STATUS = 0)",
                new object[] { viRunId, viRoutingId, viRoutingSubId, vsComments }, ref iRows, ref rsErr);
        }

        /// <summary>The input tables of a batch: INPUT_MAIN (one row per routing step) and INPUT_RESOURCES (the people of a step, by PROCESS_ID).</summary>
        public NucleusEnumerators.ReturnCode_Nucleus GetSchema(NucleusEnumerators.WorkFlow.Operations voOperation, ref DataSet roSchema, ref string[] rsErr)
        {
            roSchema = new DataSet();
            DataTable oMain = roSchema.Tables.Add("INPUT_MAIN");
            foreach (string sCol in new[] { "PROCESS_ID", "RUN_ID", "ROUTING_ID", "ROUTING_SUB_ID", "STAGE_ID" })
                oMain.Columns.Add(sCol, typeof(int));
            oMain.Columns.Add("ROUTING_COMMENTS", typeof(string));
            DataTable oResources = roSchema.Tables.Add("INPUT_RESOURCES");
            foreach (string sCol in new[] { "PROCESS_ID", "ROUTING_SUB_ID", "RESOURCE_TYPE", "ADD_UPDATE_DELETE_REOPEN" })
                oResources.Columns.Add(sCol, typeof(int));
            oResources.Columns.Add("LOGIN_NAME", typeof(string));
            return NucleusEnumerators.ReturnCode_Nucleus.Success;
        }

        /// <summary>
        /// PURCHASE_ORDER_WF completes each INPUT_MAIN step. REASSIGN_WF applies each step's
        /// INPUT_RESOURCES: 1 routes the run's pending step to LOGIN_NAME as well, 2 keeps the
        /// sub-routing ROUTING_SUB_ID with LOGIN_NAME. Failure: the last entry of rsErr says why.
        /// </summary>
        public NucleusEnumerators.ReturnCode_Nucleus WFProcess(NucleusEnumerators.WorkFlow.Operations voOperation, ref DataSet roSchema, ref string[] rsErr)
        {
            string sErr = string.Empty;
            int iRows = 0;
            try
            {
                foreach (DataRow oMain in roSchema.Tables["INPUT_MAIN"].Rows)
                {
                    int iRunId = Convert.ToInt32(oMain["RUN_ID"]);
                    if (voOperation == NucleusEnumerators.WorkFlow.Operations.PURCHASE_ORDER_WF)
                    {
                        if (CompleteRouting(iRunId, Convert.ToInt32(oMain["ROUTING_ID"]), Convert.ToInt32(oMain["ROUTING_SUB_ID"]), Convert.ToString(oMain["ROUTING_COMMENTS"]), ref sErr) != 1)
                            throw new Exception(sErr);
                        continue;
                    }
                    foreach (DataRow oRes in roSchema.Tables["INPUT_RESOURCES"].Select("PROCESS_ID = " + oMain["PROCESS_ID"]))
                    {
                        string sSql = Convert.ToInt32(oRes["ADD_UPDATE_DELETE_REOPEN"]) == 1
                            ? "insert into WF_RUN_ROUTING_HISTORY (RUN_ID, ROUTING_ID, ROUTING_SUB_ID, SENT_BY, SENT_TO, SENT_TO_STAGE_ID, SENT_ON, STATUS, ROUTING_COMMENTS, IS_READ, FOLDER_ID) " +
                              "select @p0, max(ROUTING_ID), max(ROUTING_SUB_ID) + 1, @p3, @p1, @p4, localtimestamp, 0, @p5, 0, 0 from WF_RUN_ROUTING_HISTORY where RUN_ID = @p0"
                            : "update WF_RUN_ROUTING_HISTORY set SENT_TO = @p1, ROUTING_COMMENTS = @p5 where RUN_ID = @p0 and ROUTING_SUB_ID = @p2 and STATUS = 0";
                        if (oTools.ExecuteParam(sSql, new object[] { iRunId, Convert.ToString(oRes["LOGIN_NAME"]).ToUpper(), oRes["ROUTING_SUB_ID"], oTools.LoginName, oMain["STAGE_ID"], Convert.ToString(oMain["ROUTING_COMMENTS"]) }, ref iRows, ref sErr) != 1)
                            throw new Exception(sErr);
                    }
                }
                return NucleusEnumerators.ReturnCode_Nucleus.Success;
            }
            catch (Exception ex)
            {
                rsErr = new string[] { "<MSG>" + ex.Message + "</MSG>" };
                return NucleusEnumerators.ReturnCode_Nucleus.Failure;
            }
        }

        public string RemoveMessageTag(string vsMessage)
        {
            return Regex.Replace(vsMessage, "<[^>]*>", string.Empty);
        }
    }
}
