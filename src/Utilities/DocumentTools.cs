// Stands in for the document-management module of the larger system: the file vault (FILE_INDEX), document links (DOC_INFO_ASSO) and the workspace helpers the MOM module calls.
using System;
using System.Data;
using System.Diagnostics;
using System.IO;

namespace Utilities
{
	public class DocumentTools
	{
		private Shared.Tools oTools;

		public DocumentTools(ref Shared.Tools roTools)
		{
			oTools = roTools;
		}

		/// <summary>Copies the file into the vault under a new FILE_ID and records it in FILE_INDEX.</summary>
		public int Add_File(ref int riFileId, string vsPath, ref string rsErr, Shared.NucleusEnumerators.Document.DocumentType veType)
		{
			return Add_File(ref riFileId, vsPath, ref rsErr);
		}

		internal int Add_File(ref int riFileId, string vsPath, ref string rsErr)
		{
			DataTable oDt = null;
			int iRows = 0;
			string sErr = string.Empty;
			try
			{
				// The callers' paths may use '\' as the separator (also under Mono).
				string sName = vsPath.Substring(vsPath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
				long lSize = new FileInfo(vsPath).Length;
				if (oTools.GetDataParam("INSERT INTO FILE_INDEX (FILE_ID, ORIGINAL_F_NAME, STORED_NAME, FILE_SIZE, CREATED_BY, CREATED_ON) "
					+ "SELECT COALESCE(MAX(FILE_ID), 0) + 1, @p0::varchar, (COALESCE(MAX(FILE_ID), 0) + 1)::text || @p1::text, @p2::integer, @p3::varchar, localtimestamp FROM FILE_INDEX RETURNING FILE_ID, STORED_NAME",
					new object[] { sName, Path.GetExtension(sName), (int)lSize, oTools.LoginName }, ref oDt, ref rsErr) != 1)
					return -1;
				int iFileId = Convert.ToInt32(oDt.Rows[0]["FILE_ID"]);
				try
				{
					File.Copy(vsPath, Path.Combine(Shared.Tools.GetFolder("VaultFolder"), oDt.Rows[0]["STORED_NAME"].ToString()), true);
				}
				catch
				{
					oTools.ExecuteParam("DELETE FROM FILE_INDEX WHERE FILE_ID = @p0", new object[] { iFileId }, ref iRows, ref sErr);
					throw;
				}
				riFileId = iFileId;
				return 1;
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "Add_File", "DocumentTools", "MOM");
				rsErr = ex.Message;
				return -1;
			}
		}

		/// <summary>Deletes the vault copy and the FILE_INDEX row.</summary>
		public int Remove_File(int viFileId, ref string rsErr)
		{
			DataTable oDt = null;
			int iRows = 0;
			try
			{
				if (oTools.GetDataParam("SELECT STORED_NAME FROM FILE_INDEX WHERE FILE_ID = @p0", new object[] { viFileId }, ref oDt, ref rsErr) != 1)
					return -1;
				if (oDt.Rows.Count == 0)
				{
					rsErr = "The file " + viFileId + " is not in the vault.";
					return -1;
				}
				if (oTools.ExecuteParam("DELETE FROM FILE_INDEX WHERE FILE_ID = @p0", new object[] { viFileId }, ref iRows, ref rsErr) != 1)
					return -1;
				string sVaultFile = Path.Combine(Shared.Tools.GetFolder("VaultFolder"), oDt.Rows[0]["STORED_NAME"].ToString());
				if (File.Exists(sVaultFile))
					File.Delete(sVaultFile);
				return 1;
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "Remove_File", "DocumentTools", "MOM");
				rsErr = ex.Message;
				return -1;
			}
		}

		/// <summary>
		/// Copies the file to the local cache under its original name and opens it with the
		/// system's default program. With no such program the copy is left there (still 1).
		/// </summary>
		public int View_File(int viFileId, ref string rsErr)
		{
			DataTable oDt = null;
			string sVaultFile = string.Empty;
			try
			{
				if (GetVaultFile(viFileId, ref sVaultFile, ref oDt, ref rsErr) != 1)
					return -1;
				string sName = oDt.Rows[0]["ORIGINAL_F_NAME"].ToString();
				if (sName.Trim() == "")
					sName = oDt.Rows[0]["STORED_NAME"].ToString();
				string sCache = Path.Combine(oTools.LocalUserAppDataPath, "Cache");
				Directory.CreateDirectory(sCache);
				string sLocalFile = Path.Combine(sCache, Path.GetFileName(sName));
				File.Copy(sVaultFile, sLocalFile, true);

				ProcessStartInfo oStart = null;
				if (Environment.OSVersion.Platform == PlatformID.Win32NT)
					oStart = new ProcessStartInfo(sLocalFile) { UseShellExecute = true };
				else
				{
					// Only through xdg-open: without it Mono's shell execute would run the file itself.
					foreach (string sDir in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator))
					{
						if (sDir != "" && File.Exists(Path.Combine(sDir, "xdg-open")))
						{
							oStart = new ProcessStartInfo(Path.Combine(sDir, "xdg-open"), "\"" + sLocalFile.Replace("\"", "\\\"") + "\"") { UseShellExecute = false };
							break;
						}
					}
				}
				// No default program: the copy stays in the cache.
				if (oStart != null)
				{
					try
					{
						Process.Start(oStart);
					}
					catch (Exception ex)
					{
						oTools.ErrorLog(ex.ToString(), ex.Message, "View_File", "DocumentTools", "MOM");
					}
				}
				return 1;
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "View_File", "DocumentTools", "MOM");
				rsErr = ex.Message;
				return -1;
			}
		}

		/// <summary>Copies the vault file to rsLocalPath (as given; overwritten).</summary>
		public int Copy_File(int viFileId, ref string rsLocalPath, ref string rsErr)
		{
			DataTable oDt = null;
			string sVaultFile = string.Empty;
			try
			{
				if (GetVaultFile(viFileId, ref sVaultFile, ref oDt, ref rsErr) != 1)
					return -1;
				File.Copy(sVaultFile, rsLocalPath, true);
				return 1;
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "Copy_File", "DocumentTools", "MOM");
				rsErr = ex.Message;
				return -1;
			}
		}

		/// <summary>The FILE_INDEX row and the path of its vault copy; -1 when either is missing.</summary>
		private int GetVaultFile(int viFileId, ref string rsVaultFile, ref DataTable roDt, ref string rsErr)
		{
			if (oTools.GetDataParam("SELECT FILE_ID, ORIGINAL_F_NAME, STORED_NAME FROM FILE_INDEX WHERE FILE_ID = @p0", new object[] { viFileId }, ref roDt, ref rsErr) != 1)
				return -1;
			if (roDt.Rows.Count > 0)
			{
				rsVaultFile = Path.Combine(Shared.Tools.GetFolder("VaultFolder"), roDt.Rows[0]["STORED_NAME"].ToString());
				if (File.Exists(rsVaultFile))
					return 1;
			}
			// frmMOMWorkspace.Get_View looks for this message's text.
			rsErr = "The file " + viFileId + " " + WMsg.MsgManager.GetMessage("M_17283") + ".";
			return -1;
		}

		/// <summary>
		/// The documents linked to the object (DOC_INFO_ASSO with the file's name). No IDOC_ID or
		/// REVISION_NO column: frmAttendees renames DOC_ID_ASSO and ASSO_INT_REV_NO to those.
		/// </summary>
		public int Get_Associated(int viAssocType, int viObjectType, int viObjectId, int vi4, int vi5, ref DataSet roDs, ref string rsErr)
		{
			DataTable oDt = null;
			try
			{
				if (oTools.GetDataParam("SELECT A.DOC_ID_ASSO, A.ASSO_INT_REV_NO, F.ORIGINAL_F_NAME, A.DESCRIPTION, A.FILE_ID, "
					+ "A.LINK_OBJECT_ID, A.LINK_OBJECT_TYPE, A.ASSOCIATION_TYPE FROM DOC_INFO_ASSO A LEFT OUTER JOIN FILE_INDEX F ON F.FILE_ID = A.FILE_ID "
					+ "WHERE A.ASSOCIATION_TYPE = @p0 AND A.LINK_OBJECT_TYPE = @p1 AND A.LINK_OBJECT_ID = @p2 ORDER BY A.DOC_ID_ASSO",
					new object[] { viAssocType, viObjectType, viObjectId }, ref oDt, ref rsErr) != 1)
					return -1;
				roDs = new DataSet();
				roDs.Tables.Add(oDt);
				return 1;
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "Get_Associated", "DocumentTools", "MOM");
				rsErr = ex.Message;
				return -1;
			}
		}

		/// <summary>
		/// Lets the user pick a document (DOC_MSTR) to associate. 1 with the chosen document in
		/// Tables[0].Rows[0] (DOC_ID_ASSO empty until Add_Associated), or with an empty DataSet
		/// when cancelled.
		/// </summary>
		public int Get_Associated(ref DataSet roDs, ref string rsErr)
		{
			DataTable oDt = null;
			try
			{
				if (oTools.GetDataParam("SELECT D.IDOC_ID, D.DOC_NO, D.DESCRIPTION, D.REVISION_NO, D.STATUS, F.ORIGINAL_F_NAME, D.FILE_ID "
					+ "FROM DOC_MSTR D LEFT OUTER JOIN FILE_INDEX F ON F.FILE_ID = D.FILE_ID ORDER BY D.DOC_NO",
					new object[0], ref oDt, ref rsErr) != 1)
					return -1;
				DataTable oDtChosen = Search.frmPickList.Choose("Select Document", oDt, false, null);
				roDs = new DataSet();
				if (oDtChosen == null || oDtChosen.Rows.Count == 0)
					return 1;

				DataTable oDtDocs = new DataTable("Documents");
				oDtDocs.Columns.Add("DOC_ID_ASSO", typeof(int));
				oDtDocs.Columns.Add("IDOC_ID", typeof(int));
				oDtDocs.Columns.Add("DOC_NO", typeof(string));
				oDtDocs.Columns.Add("ASSO_INT_REV_NO", typeof(int));
				oDtDocs.Columns.Add("FILE_ID", typeof(int));
				oDtDocs.Columns.Add("LINK_OBJECT_TYPE", typeof(int));
				oDtDocs.Columns.Add("LINK_OBJECT_ID", typeof(int));
				oDtDocs.Columns.Add("ASSOCIATION_TYPE", typeof(int));
				oDtDocs.Columns.Add("DESCRIPTION", typeof(string));
				oDtDocs.Columns.Add("ORIGINAL_F_NAME", typeof(string));
				foreach (DataRow oRow in oDtChosen.Rows)
				{
					DataRow oNew = oDtDocs.NewRow();
					oNew["IDOC_ID"] = oRow["IDOC_ID"];
					oNew["DOC_NO"] = oRow["DOC_NO"];
					oNew["ASSO_INT_REV_NO"] = oRow["REVISION_NO"];
					oNew["FILE_ID"] = oRow["FILE_ID"];
					oNew["DESCRIPTION"] = oRow["DESCRIPTION"];
					oNew["ORIGINAL_F_NAME"] = oRow["ORIGINAL_F_NAME"];
					oDtDocs.Rows.Add(oNew);
				}
				oDtDocs.AcceptChanges();
				roDs.Tables.Add(oDtDocs);
				return 1;
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "Get_Associated", "DocumentTools", "MOM");
				rsErr = ex.Message;
				return -1;
			}
		}

		/// <summary>
		/// Writes a DOC_INFO_ASSO row for each document row of the table that has no DOC_ID_ASSO
		/// yet. The link (LINK_OBJECT_TYPE, LINK_OBJECT_ID, ASSOCIATION_TYPE) is the row's own or,
		/// as frmMomAttachments appends it, that of the row added after the picked documents.
		/// The new ids are written back into DOC_ID_ASSO.
		/// </summary>
		public int Add_Associated(string vsS, ref DataSet roDs, bool vb, ref string rsErr)
		{
			DataTable oDt = null;
			DataRow oLink = null;
			try
			{
				DataTable oDtDocs = roDs.Tables[0];
				foreach (DataRow oRow in oDtDocs.Rows)
				{
					if (oRow.RowState != DataRowState.Deleted && oRow["LINK_OBJECT_ID"] != DBNull.Value)
						oLink = oRow;
				}
				if (oLink == null)
				{
					rsErr = "No object to associate the document with.";
					return -1;
				}
				foreach (DataRow oRow in oDtDocs.Rows)
				{
					if (oRow.RowState == DataRowState.Deleted || oRow["DOC_ID_ASSO"] != DBNull.Value
						|| (oRow["IDOC_ID"] == DBNull.Value && oRow["FILE_ID"] == DBNull.Value))
						continue;
					DataRow oFrom = oRow["LINK_OBJECT_ID"] != DBNull.Value ? oRow : oLink;
					if (oTools.GetDataParam("INSERT INTO DOC_INFO_ASSO (DOC_ID_ASSO, ASSO_INT_REV_NO, FILE_ID, IDOC_ID, LINK_OBJECT_ID, LINK_OBJECT_TYPE, ASSOCIATION_TYPE, DESCRIPTION) "
						+ "SELECT COALESCE(MAX(DOC_ID_ASSO), 0) + 1, @p0::integer, @p1::integer, @p2::integer, @p3::integer, @p4::integer, @p5::integer, @p6::varchar FROM DOC_INFO_ASSO RETURNING DOC_ID_ASSO",
						new object[] { ToInt(oRow["ASSO_INT_REV_NO"]), ToInt(oRow["FILE_ID"]), ToInt(oRow["IDOC_ID"]), ToInt(oFrom["LINK_OBJECT_ID"]),
							ToInt(oFrom["LINK_OBJECT_TYPE"]), ToInt(oFrom["ASSOCIATION_TYPE"]), oRow["DESCRIPTION"] == DBNull.Value ? null : oRow["DESCRIPTION"].ToString() },
						ref oDt, ref rsErr) != 1)
						return -1;
					oRow["DOC_ID_ASSO"] = oDt.Rows[0]["DOC_ID_ASSO"];
				}
				return 1;
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "Add_Associated", "DocumentTools", "MOM");
				rsErr = ex.Message;
				return -1;
			}
		}

		private static object ToInt(object voValue)
		{
			if (voValue == null || voValue == DBNull.Value)
				return null;
			return Convert.ToInt32(voValue);
		}

		/// <summary>Removes the association (the document itself stays in the document module).</summary>
		public int Remove_Associated(int viDocIdAsso, bool vbDeleteFromLocation, ref string rsErr)
		{
			int iRows = 0;
			try
			{
				if (oTools.ExecuteParam("DELETE FROM DOC_INFO_ASSO WHERE DOC_ID_ASSO = @p0", new object[] { viDocIdAsso }, ref iRows, ref rsErr) != 1)
					return -1;
				if (iRows == 0)
				{
					rsErr = "The association " + viDocIdAsso + " does not exist.";
					return -1;
				}
				return 1;
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "Remove_Associated", "DocumentTools", "MOM");
				rsErr = ex.Message;
				return -1;
			}
		}

		/// <summary>Opens the file of the association (its own FILE_ID, else the document's).</summary>
		public int View_Associated(int viDocIdAsso, ref string rsErr)
		{
			DataTable oDt = null;
			try
			{
				if (oTools.GetDataParam("SELECT COALESCE(A.FILE_ID, D.FILE_ID) AS FILE_ID FROM DOC_INFO_ASSO A LEFT OUTER JOIN DOC_MSTR D ON D.IDOC_ID = A.IDOC_ID WHERE A.DOC_ID_ASSO = @p0",
					new object[] { viDocIdAsso }, ref oDt, ref rsErr) != 1)
					return -1;
				if (oDt.Rows.Count == 0 || oDt.Rows[0]["FILE_ID"] == DBNull.Value)
				{
					rsErr = "The association " + viDocIdAsso + " has no file.";
					return -1;
				}
				return View_File(Convert.ToInt32(oDt.Rows[0]["FILE_ID"]), ref rsErr);
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "View_Associated", "DocumentTools", "MOM");
				rsErr = ex.Message;
				return -1;
			}
		}

		/// <summary>DOC_MSTR.STATUS of the document.</summary>
		public int Get_Document_Status(int viDocId, ref int riStatus, ref string rsErr)
		{
			return GetDocumentValue(viDocId, "STATUS", ref riStatus, ref rsErr);
		}

		/// <summary>DOC_MSTR.ORDER_ID of the document (0 when it has none).</summary>
		public int Get_Documets_WorkOrderID(int viDocId, ref int riOrderId, ref string rsErr)
		{
			return GetDocumentValue(viDocId, "ORDER_ID", ref riOrderId, ref rsErr);
		}

		/// <summary>One integer column of the document's DOC_MSTR row (0 when empty).</summary>
		private int GetDocumentValue(int viDocId, string vsColumn, ref int riValue, ref string rsErr)
		{
			DataTable oDt = null;
			try
			{
				if (oTools.GetDataParam("SELECT COALESCE(" + vsColumn + ", 0) AS VALUE FROM DOC_MSTR WHERE IDOC_ID = @p0", new object[] { viDocId }, ref oDt, ref rsErr) != 1)
					return -1;
				if (oDt.Rows.Count == 0)
				{
					rsErr = "The document " + viDocId + " does not exist.";
					return -1;
				}
				riValue = Convert.ToInt32(oDt.Rows[0]["VALUE"]);
				return 1;
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "GetDocumentValue", "DocumentTools", "MOM");
				rsErr = ex.Message;
				return -1;
			}
		}

		/// <summary>WS_VIEWS.VIEW_TYPE of the saved view (1 = normal); -1 when unknown.</summary>
		public int GetWorkspaceViewType(int viViewFileId)
		{
			DataTable oDt = null;
			string sErr = string.Empty;
			try
			{
				if (oTools.GetDataParam("SELECT VIEW_TYPE FROM WS_VIEWS WHERE FILE_ID = @p0", new object[] { viViewFileId }, ref oDt, ref sErr) != 1)
					throw new Exception(sErr);
				if (oDt.Rows.Count == 0 || oDt.Rows[0]["VIEW_TYPE"] == DBNull.Value)
					return -1;
				return Convert.ToInt32(oDt.Rows[0]["VIEW_TYPE"]);
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "GetWorkspaceViewType", "DocumentTools", "MOM");
				return -1;
			}
		}

		/// <summary>
		/// Sets WF_RUN_ROUTING_HISTORY.IS_READ (0 unread, 1 read) for the workspace rows passed
		/// (RUN_ID, ROUTING_ID, ROUTING_SUB_ID) and their IS_READ column; riCount = rows changed.
		/// </summary>
		public int UpdateReadStatusOfWSItems(ref DataSet roDs, int viReadStatus, ref string rsErr, ref int riCount)
		{
			int iRows = 0;
			int iCount = 0;
			try
			{
				foreach (DataRow oRow in roDs.Tables[0].Rows)
				{
					if (oTools.ExecuteParam("UPDATE WF_RUN_ROUTING_HISTORY SET IS_READ = @p0 WHERE RUN_ID = @p1 AND ROUTING_ID = @p2 AND ROUTING_SUB_ID = @p3 AND IS_READ <> @p0",
						new object[] { viReadStatus, Convert.ToInt32(oRow["RUN_ID"]), Convert.ToInt32(oRow["ROUTING_ID"]), Convert.ToInt32(oRow["ROUTING_SUB_ID"]) },
						ref iRows, ref rsErr) != 1)
						return -1;
					iCount += iRows;
					oRow["IS_READ"] = viReadStatus;
				}
				roDs.AcceptChanges();
				riCount = iCount;
				return 1;
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "UpdateReadStatusOfWSItems", "DocumentTools", "MOM");
				rsErr = ex.Message;
				return -1;
			}
		}
	}
}
