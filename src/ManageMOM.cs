/*
 * Opens a modal minutes-of-meetings window for one object (a DCR, DCN, order, document or task)
 * and reports the outcome as a return code. The id, revision and enum name go to frmShowMOM, and
 * the shared Tools shows a status message until the window closes or fails.
 */
using System;

using Shared;


namespace MOM
{
    public class ManageMOM
    {
        private Tools oTools;

        public enum MOMObject 
        {
            DCR=1,
            DCN=2,
            ORDER=3,
            DOCUMENT=4,
            TASK=5
        }
        public ManageMOM(ref Tools roTools)
        {
            oTools = roTools;
        }
        /// <summary>
        /// Returns 1 after the window closes, or -1 with rsErr holding the exception message;
        /// logging sits in its own try so a logging failure cannot hide that message.
        /// </summary>
        public Int32  Show(int viObjectId, int iTaskRevNO, MOMObject oObject, ref string rsErr)
        {

            int iReturn = -1;

            oTools.Msg("Initilising...");
            try
            {


                frmShowMOM oMOMDetails = new frmShowMOM(ref oTools);
                oMOMDetails.ObjectId = viObjectId;
                // ObjectType receives the enum name, for example "TASK", not its number 5.
                oMOMDetails.ObjectType = oObject.ToString();
                oMOMDetails.ObjectIdRev = iTaskRevNO;

                oMOMDetails.Text = "Minutes Of Meetings For " + oObject.ToString() + " " + viObjectId;
                oMOMDetails.ShowDialog();

                oMOMDetails.Dispose();

                iReturn = 1;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", "ManageMOM.cs", "MOM");
                }
                catch
                { }
                
                rsErr = ex.Message;
            }

            oTools.Msg();

            return iReturn;
        }
        
    }
}
