// Stands in for the larger system's shared enumerations (Shared.Enumerators, Shared.NucleusEnumerators, Shared.CEnum), with the members and values the module compares with.
namespace Shared
{
    public class Enumerators
    {
        public enum FormID { frmActionTaken, CAPAQueryDetail, F146, Frm_MOM_IMPORT_OPENING_POINT, MOM1, MOM_SEARCH, frmAttendees, frmMOMEscalation, frmMOMList }
        public enum LogOperations { Add, Approve, DELETE }
        public enum Objects { MOM, Mom }
        public enum CirculateStatus { Circulated = 1 }
        public enum DocumentTypes { MOM = 1 }
        // MOM_MASTER.STATUS: 0 open, 1 released with actions pending, 2 closed, 3 approved.
        public enum MOMGenStatus { Open = 0, Pending_Action = 1, Closed = 2, Closed_Single = 3 }
        public enum ReturnValue { Success = 1, Failure = -1 }
        public enum SuccessVal { CompleteSuccess = 1 }

        public class Mail
        {
            public enum ExternalMailList { NONE, MOM, MomNotification, ACTION_ASSIGN }
        }
    }

    public class NucleusEnumerators
    {
        // MOM = 4 is the module id of the number templates and the link type of MOM documents.
        public enum Nucleus_Objects { MOM_KEY = 1, MOM = 4, MOMMODIFY = 41, Committee = 42, EMAIL = 43, MomWithOutBoard = 44 }
        public enum ReturnCode_Nucleus { Success = 1, Failure = -1 }

        public class WorkFlow
        {
            public enum Operations { PURCHASE_ORDER_WF, REASSIGN_WF }
        }

        public class Document
        {
            public enum DocumentType { ACTION_ITEM = 1 }
            public enum AssociationType { MOM = 1 }
        }
    }

    public class CEnum
    {
        public enum ReturnCodes { RS_OK = 1 }
    }
}

namespace Nucleus.Base.Presentation.General
{
    public enum AlertClassification { INFORM_USER, REQUEST_USER }
}
