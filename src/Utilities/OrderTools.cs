// Stands in for the Utilities module of the larger system: its order (project) lookups for the MOM boards.
using System;
using System.Data;

namespace Utilities
{
	public class OrderTools
	{
		private Shared.Tools oTools;

		public OrderTools(ref Shared.Tools roTools)
		{
			oTools = roTools;
		}

		/// <summary>
		/// Boards of an order (ORDER_MOM_BOARD): BOARD_CODE, DESCRIPTION, CONVENOR, CHAIRMAN. The ids
		/// -2 and -3 (OTHERS) give every board.
		/// </summary>
		public int Get_Board(int viOrderId, ref DataSet roDs, ref string rsErr)
		{
			if (viOrderId == -2 || viOrderId == -3)
				return Fill("SELECT BOARD_CODE, DESCRIPTION, CONVENOR, CHAIRMAN FROM BOARD_MSTR ORDER BY BOARD_CODE",
					new object[0], ref roDs, ref rsErr, "Get_Board");
			return Fill("SELECT BOARD_MSTR.BOARD_CODE, BOARD_MSTR.DESCRIPTION, BOARD_MSTR.CONVENOR, BOARD_MSTR.CHAIRMAN FROM ORDER_MOM_BOARD " +
				"INNER JOIN BOARD_MSTR ON ORDER_MOM_BOARD.BOARD_CODE = BOARD_MSTR.BOARD_CODE WHERE ORDER_MOM_BOARD.ORDER_ID = @p0 ORDER BY BOARD_MSTR.BOARD_CODE",
				new object[] { viOrderId }, ref roDs, ref rsErr, "Get_Board");
		}

		/// <summary>The order row: ORDER_ID, ORDER_NO, ORDER_DESCRIPTION, STATUS.</summary>
		public int Get_Order_Details(int viOrderId, ref DataSet roDs, ref string rsErr)
		{
			return Fill("SELECT ORDER_ID, ORDER_NO, DESCRIPTION AS ORDER_DESCRIPTION, STATUS FROM ORDER_MSTR WHERE ORDER_ID = @p0",
				new object[] { viOrderId }, ref roDs, ref rsErr, "Get_Order_Details");
		}

		/// <summary>Every board, with an int CHK column (0) for the check boxes of frmBoardSearch.</summary>
		public int Get_AllBoardList(ref DataSet roDs, ref string rsErr)
		{
			return Fill("SELECT 0 AS CHK, BOARD_CODE, DESCRIPTION, CONVENOR, CHAIRMAN FROM BOARD_MSTR ORDER BY BOARD_CODE",
				new object[0], ref roDs, ref rsErr, "Get_AllBoardList");
		}

		/// <summary>ORDER_MOM_BOARD.NEXT_SERIAL_NO of the order and board; 1 when there is none.</summary>
		public int Get_NextSerialNo(int viOrderId, string vsBoardCode, ref int riNext, ref string rsErr)
		{
			DataTable oDt = null;
			try
			{
				if (oTools.GetDataParam("SELECT NEXT_SERIAL_NO FROM ORDER_MOM_BOARD WHERE ORDER_ID = @p0 AND BOARD_CODE = @p1",
					new object[] { viOrderId, vsBoardCode }, ref oDt, ref rsErr) != 1)
					return -1;
				riNext = 1;
				if (oDt.Rows.Count > 0 && oDt.Rows[0]["NEXT_SERIAL_NO"] != DBNull.Value)
					riNext = Convert.ToInt32(oDt.Rows[0]["NEXT_SERIAL_NO"]);
				return 1;
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "Get_NextSerialNo", "OrderTools", "MOM");
				rsErr = ex.Message;
				return -1;
			}
		}

		/// <summary>ORDER_ID of an order number; -1 when the number is unknown.</summary>
		public int Find_OrderId(string vsOrderNumber, ref int riOrderId, ref string rsErr)
		{
			DataTable oDt = null;
			try
			{
				if (oTools.GetDataParam("SELECT ORDER_ID FROM ORDER_MSTR WHERE ORDER_NO = @p0",
					new object[] { vsOrderNumber }, ref oDt, ref rsErr) != 1)
					return -1;
				if (oDt.Rows.Count == 0)
				{
					rsErr = "Order " + vsOrderNumber + " not found.";
					return -1;
				}
				riOrderId = Convert.ToInt32(oDt.Rows[0]["ORDER_ID"]);
				return 1;
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, "Find_OrderId", "OrderTools", "MOM");
				rsErr = ex.Message;
				return -1;
			}
		}

		private int Fill(string sSql, object[] aoValues, ref DataSet roDs, ref string rsErr, string sMethod)
		{
			DataTable oDt = null;
			try
			{
				if (oTools.GetDataParam(sSql, aoValues, ref oDt, ref rsErr) != 1)
					return -1;
				roDs = new DataSet();
				roDs.Tables.Add(oDt.DataSet == null ? oDt : oDt.Copy());
				return 1;
			}
			catch (Exception ex)
			{
				oTools.ErrorLog(ex.ToString(), ex.Message, sMethod, "OrderTools", "MOM");
				rsErr = ex.Message;
				return -1;
			}
		}
	}
}
