-- Database of the MOM module on PostgreSQL 15, standing in for the SQL Server database of the
-- larger system (no original DDL exists; written from the SQL in src/ and notes/db.md).
-- Loaded by db/start as a superuser (the casts below need it), in one transaction.
--
-- Conventions
-- * Names are unquoted, so MOM_MASTER / MOM_Master / mom_master are the same table; Shared.Tools
--   upper-cases the result column names.
-- * Keys are plain integers; no identity, sequence or trigger. The code computes max(id)+1 itself
--   (MOM_ID, ITEM_ID); the parts written for the larger system do the same (FILE_ID, RUN_ID,
--   DOC_ID_ASSO, TEMPLATE_ID ...).
-- * Dates are timestamp (no time zone). The server runs with DateStyle 'ISO, DMY': the code's
--   'yyyy/MM/dd', 'yyyy/MM/dd HH:mm' and 'yyyy-MM-dd HH:mm:ss' strings parse under any DateStyle,
--   and DMY reads the day-first text of the program's locale (the Culture setting, en-GB).
-- * Text matching: the default collation is deterministic (C.UTF-8), so '=' is case-sensitive
--   (login names are stored and compared in upper case). LIKE against an N'...' literal is
--   case-insensitive (operator ~~(text, bpchar) below), as on SQL Server's usual collation;
--   LIKE against a parameter (@p0, type text) is the ordinary case-sensitive LIKE.
-- * Tables that must not get certain column names (the first commit joins them and names the
--   columns unqualified) say so in their comment.
-- * Other parts may add columns: append ALTER TABLE ... ADD COLUMN statements in Part 4 at the
--   end of this file, in a block marked with the part's name.

-- =============================================================================================
-- Part 1: T-SQL compatibility layer
-- =============================================================================================

-- N'...' is typed bpchar in PostgreSQL. SQL Server converts it implicitly to int and datetime,
-- and '' to 0 / 1900-01-01; these casts do the same.
CREATE FUNCTION mom_bpchar_to_int(bpchar) RETURNS integer
  LANGUAGE sql IMMUTABLE STRICT
  AS $$ SELECT CASE WHEN btrim($1) = '' THEN 0 ELSE btrim($1)::integer END $$;
CREATE CAST (bpchar AS integer) WITH FUNCTION mom_bpchar_to_int(bpchar) AS IMPLICIT;

CREATE FUNCTION mom_bpchar_to_ts(bpchar) RETURNS timestamp
  LANGUAGE sql STABLE STRICT
  AS $$ SELECT CASE WHEN btrim($1) = '' THEN timestamp '1900-01-01 00:00:00'
                    ELSE $1::text::timestamp END $$;
CREATE CAST (bpchar AS timestamp) WITH FUNCTION mom_bpchar_to_ts(bpchar) AS IMPLICIT;

-- ISNULL(a, b) = COALESCE(a, b).
CREATE FUNCTION isnull(anycompatible, anycompatible) RETURNS anycompatible
  LANGUAGE sql IMMUTABLE
  AS $$ SELECT coalesce($1, $2) $$;

-- ISNUMERIC(x): 1 for plain decimal numbers, else 0.
CREATE FUNCTION isnumeric(text) RETURNS integer
  LANGUAGE sql IMMUTABLE
  AS $$ SELECT CASE WHEN ($1 COLLATE "C") ~ '^\s*[-+]?([0-9]+\.?[0-9]*|\.[0-9]+)([eE][-+]?[0-9]+)?\s*$'
                    THEN 1 ELSE 0 END $$;

-- GETDATE(): server local time.
CREATE FUNCTION getdate() RETURNS timestamp
  LANGUAGE sql STABLE
  AS $$ SELECT localtimestamp::timestamp(3) $$;

-- '+' on text: concatenation (NULL + 'x' is NULL, as in T-SQL).
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);

-- <integer column> LIKE N'12%' (frmSearchMOM searches OBJECT_ID with LIKE).
CREATE FUNCTION mom_int_like(integer, text) RETURNS boolean
  LANGUAGE sql IMMUTABLE
  AS $$ SELECT $1::text LIKE $2 $$;
CREATE OPERATOR ~~ (LEFTARG = integer, RIGHTARG = text, FUNCTION = mom_int_like);

-- <text column> LIKE N'...': case-insensitive, like SQL Server's usual collation (frmSearchMOM
-- upper-cases the search text before it builds LIKE N'TEXT%').
-- NOT LIKE likewise; a char(n) column (ROLE) gets the same so that it is not ambiguous.
CREATE FUNCTION mom_ci_like(text, bpchar) RETURNS boolean
  LANGUAGE sql IMMUTABLE
  AS $$ SELECT $1 ILIKE $2::text $$;
CREATE FUNCTION mom_ci_notlike(text, bpchar) RETURNS boolean
  LANGUAGE sql IMMUTABLE
  AS $$ SELECT $1 NOT ILIKE $2::text $$;
CREATE OPERATOR ~~ (LEFTARG = text, RIGHTARG = bpchar, FUNCTION = mom_ci_like);
CREATE OPERATOR !~~ (LEFTARG = text, RIGHTARG = bpchar, FUNCTION = mom_ci_notlike, NEGATOR = ~~);
CREATE FUNCTION mom_ci_like(bpchar, bpchar) RETURNS boolean
  LANGUAGE sql IMMUTABLE
  AS $$ SELECT $1::text ILIKE $2::text $$;
CREATE FUNCTION mom_ci_notlike(bpchar, bpchar) RETURNS boolean
  LANGUAGE sql IMMUTABLE
  AS $$ SELECT $1::text NOT ILIKE $2::text $$;
CREATE OPERATOR ~~ (LEFTARG = bpchar, RIGHTARG = bpchar, FUNCTION = mom_ci_like);
CREATE OPERATOR !~~ (LEFTARG = bpchar, RIGHTARG = bpchar, FUNCTION = mom_ci_notlike, NEGATOR = ~~);

-- =============================================================================================
-- Part 2: the MOM module's own tables
-- =============================================================================================

-- MOM_MASTER: one row per meeting (minutes header).
CREATE TABLE mom_master (
  mom_id                 integer NOT NULL,      -- max(MOM_ID)+1 computed by the client (GetMOMID)
  mom_ref_no             varchar(50) NOT NULL,  -- typed, or generated from NGEN_TEMPLATE_MASTER
  object_id              integer,               -- linked order/task/document/CR/DCN id; searched with LIKE N'..%'
  object_revno           integer,
  object_type            varchar(20),           -- meeting for: PROJECT/TASK/DOCUMENT/CN/CR/OTHERS
  board_code             varchar(50),           -- '' when no board
  created_on             timestamp,
  remarks                varchar(500),          -- subject
  addl_details           text,
  created_by             varchar(50),
  conclusion             text,
  meeting_date           timestamp,
  status                 integer,               -- 0 created (see IS_CIRCULATED), 3 approved, 1 approved and released, 2 closed
  venue                  varchar(200),
  convener               varchar(50),
  chairman               varchar(50),
  start_time             varchar(50),           -- text: '' when unset, else 'yyyy/MM/dd HH:mm' or picker text
  end_time               varchar(50),           -- text from a DateTimePicker
  duration               varchar(50),           -- text
  is_circulated          integer DEFAULT 0,     -- 0 no, 1 circulated, 2 circulated after approval (0 when an insert names none)
  circulated_by          varchar(50),
  circulated_on          timestamp,
  approved_on            timestamp,
  approved_by            varchar(50),
  mom_rel_on             timestamp,             -- released on
  closed_on              timestamp,
  closed_by              varchar(50),
  closed_chairman        varchar(50),
  closed_convenor        varchar(50),
  PRIMARY KEY (mom_id)
);

-- MOM_MASTER_DEL: copy of a deleted MOM_MASTER row (frmMOM.CloseAndRemove).
CREATE TABLE mom_master_del (
  mom_id                 integer NOT NULL,
  mom_ref_no             varchar(50),
  object_id              integer,
  object_type            varchar(20),
  board_code             varchar(50),
  created_on             timestamp,
  remarks                varchar(500),
  addl_details           text,
  created_by             varchar(50),
  conclusion             text,
  status                 integer
);

-- MOM_DETAILS: the points of a meeting (information and action items).
CREATE TABLE mom_details (
  mom_id                 integer NOT NULL,
  item_id                integer NOT NULL,      -- max(ITEM_ID)+1 over all meetings
  item_type              integer,               -- 0 information, 1 action item
  other_mom_ref          integer,               -- MOM_ID the point was carried over from
  item_description       text,
  comp_date              timestamp,             -- target date
  action_type_id         integer,               -- MOM_ACTION_TYPE_MASTER id (N'' gives 0)
  remarks                text,
  conv_comments          text,
  status                 integer DEFAULT 0,     -- 0 open, 1 closed, 2 held / carried over, 3 action taken (0 when an insert names none)
  done_by                varchar(50),
  item_header            varchar(50),
  act_req                text,                  -- action required
  action_taken           text,
  created_on             timestamp,
  created_by             varchar(50),
  completed_on           timestamp,
  closed_on              timestamp,
  closed_by              varchar(50),
  held_on                timestamp,
  held_by                varchar(50),
  hold_comments          text,
  action_rule            integer,               -- 0 closure by any actionee, 1 closure by all
  PRIMARY KEY (item_id)
);

-- MOM_AI_ACTIONEE: actionees of an action item. Must not get LOGIN_NAME or USER_NAME columns
-- (joined to USER_MSTR ON LOGIN_NAME = ACTIONEE unqualified).
CREATE TABLE mom_ai_actionee (
  mom_id                 integer NOT NULL,
  item_id                integer NOT NULL,
  actionee               varchar(50) NOT NULL,  -- login name
  status                 integer,               -- 0 open, 3 action taken
  action_taken           varchar(2000),
  action_taken_on        timestamp,
  PRIMARY KEY (mom_id, item_id, actionee)
);

-- MOM_AI_UPDATE_ACTION_ITEM: "action taken" text per actionee ('A') and convener ('C').
-- Must not get LOGIN_NAME or USER_NAME columns (joined to USER_MSTR unqualified).
CREATE TABLE mom_ai_update_action_item (
  mom_id                 integer NOT NULL,
  item_id                integer NOT NULL,
  actionee               varchar(50) NOT NULL,
  role                   char(1) NOT NULL,      -- 'A' actionee, 'C' convener
  action_taken           varchar(2000),
  status                 integer,               -- 3 action taken
  action_taken_on        timestamp,
  PRIMARY KEY (mom_id, item_id, actionee, role)
);

-- MOM_MUSTER: attendees. Exactly these 6 columns in this order: frmAttendees.cs:1584 inserts
-- without a column list. Of the tables joined with it at frmAttendees.cs:1712 (MOM_MASTER,
-- BOARD_MSTR, USER_MSTR) only this one may have USER_TYPE.
CREATE TABLE mom_muster (
  mom_id                 integer NOT NULL,
  login_name             varchar(50) NOT NULL,
  user_type              integer,               -- 0 permanent member, 1 invitee, 2 special invitee
  status                 integer,               -- 1 attended/selected
  is_added_from_board    integer,               -- 0/1
  comments               varchar(2000),
  PRIMARY KEY (mom_id, login_name)
);

-- MOM_ESCAL: escalation alerts of an action item.
CREATE TABLE mom_escal (
  item_id                integer NOT NULL,
  mom_id                 integer NOT NULL,
  login_name             varchar(50) NOT NULL,
  alert_interval         integer,
  no_of_alerts           integer,
  status                 integer,               -- always 1
  PRIMARY KEY (mom_id, item_id, login_name)
);

-- ACTION_ITEM_ATTACHMENTS: files attached to an action item (file in the vault, FILE_INDEX).
CREATE TABLE action_item_attachments (
  mom_id                 integer NOT NULL,
  item_id                integer NOT NULL,
  file_id                integer NOT NULL,      -- FILE_INDEX.FILE_ID from DocumentTools.Add_File
  original_file_name     varchar(500),          -- full client path
  created_by             varchar(50),
  created_on             timestamp,
  PRIMARY KEY (file_id)
);

-- MOM_ACTION_TYPE_MASTER: action types of a point.
CREATE TABLE mom_action_type_master (
  action_type_id         integer NOT NULL,
  descr                  varchar(100),
  PRIMARY KEY (action_type_id)
);

-- ACTION_TYPE_MSTR: action type codes (frmImportFromExcel.SelectGeneric).
CREATE TABLE action_type_mstr (
  code                   varchar(20) NOT NULL,
  descr                  varchar(100),
  PRIMARY KEY (code)
);

-- ACTION_POINT_MASTER: standard "action required" texts.
CREATE TABLE action_point_master (
  action_point_desc      varchar(200)
);

-- CONFIG_MOM: one row.
CREATE TABLE config_mom (
  mom_num_autogen        integer                -- 1 = reference numbers are generated (box read-only)
);

-- =============================================================================================
-- Part 3: tables of the larger system's other modules
-- =============================================================================================

-- USER_MSTR: users. Must not get MOM_ID, ITEM_ID, USER_TYPE, STATUS, ROLE, ACTIONEE or
-- ACTION_TAKEN columns (joined and filtered unqualified).
CREATE TABLE user_mstr (
  login_name             varchar(50) NOT NULL,  -- upper case
  user_name              varchar(100),
  email_id               varchar(200),          -- NULL or '' = no e-mail address
  wbs_view_file_id       integer,               -- WS_VIEWS.FILE_ID of the user's workspace view
  PRIMARY KEY (login_name)
);

-- SM_RIGHTS: rights read by WSecurity.CSecurity.SM_CheckSecurity. One row per granted right;
-- no right implies another (FullAccess is its own row).
CREATE TABLE sm_rights (
  login_name             varchar(50) NOT NULL,
  object_name            varchar(50) NOT NULL,  -- Nucleus_Objects name: MOM, MOMMODIFY, MomWithOutBoard, EMAIL, Committee, MOM_KEY
  access_right           varchar(50) NOT NULL,  -- SecurityAccess name: Add, Approve, Update, Delete, Modify, DoFunction, FullAccess, Insert, ReadWrite
  PRIMARY KEY (login_name, object_name, access_right)
);

-- BOARD_MSTR: boards (committees). Must not get columns named like MOM_MASTER ones (STATUS,
-- CREATED_ON, REMARKS, ...): frmSearchMOM joins it and filters unqualified.
CREATE TABLE board_mstr (
  board_code             varchar(50) NOT NULL,
  description            varchar(200),
  convenor               varchar(50),
  chairman               varchar(50),
  PRIMARY KEY (board_code)
);

-- BOARD_USERS: members of a board.
CREATE TABLE board_users (
  board_code             varchar(50) NOT NULL,
  login_name             varchar(50) NOT NULL,
  user_type              integer,               -- as MOM_MUSTER.USER_TYPE
  PRIMARY KEY (board_code, login_name)
);

-- BOARD_DEFAULT_USERS: attendees copied into MOM_MUSTER when a MOM of the board is created.
CREATE TABLE board_default_users (
  board_code             varchar(50) NOT NULL,
  login_name             varchar(50) NOT NULL,
  user_type              integer,               -- as MOM_MUSTER.USER_TYPE
  PRIMARY KEY (board_code, login_name)
);

-- NGEN_TEMPLATE_MASTER: number-generator templates. A number is PREFIX + NEXT_NO left-padded
-- with zeros to NO_WIDTH digits (prefix 'MOM-', width 4, next 1 -> 'MOM-0001').
CREATE TABLE ngen_template_master (
  template_id            integer NOT NULL,
  module_id              integer,               -- 4 = MOM (Nucleus_Objects.MOM)
  template_name          varchar(100),
  prefix                 varchar(50),
  next_no                integer,
  no_width               integer,
  PRIMARY KEY (template_id)
);

-- NGEN_GENERATED_NUMBERS: numbers handed out by a template.
CREATE TABLE ngen_generated_numbers (
  template_id            integer NOT NULL,
  generated_no           varchar(50) NOT NULL,
  object_type            integer,               -- Nucleus_Objects value (4 = MOM)
  object_id              integer,               -- MOM_ID once used
  status                 integer,               -- 0 generated, 1 used, 2 deleted
  PRIMARY KEY (template_id, generated_no)
);

-- WF_RUN: one workflow run per routed object (an action item of a released MOM).
CREATE TABLE wf_run (
  run_id                 integer NOT NULL,
  object_id              integer,               -- MOM_DETAILS.ITEM_ID
  object_type            varchar(20),           -- 'MOM'
  parent_object_id       integer,               -- MOM_MASTER.MOM_ID
  status                 integer,               -- 0 open, 1 completed, 2 closed
  instruction            varchar(2000),
  priority               integer,
  created_by             varchar(50),
  created_on             timestamp,
  PRIMARY KEY (run_id)
);

-- WF_RUN_ROUTING_HISTORY: the routing steps of a run; an open step (STATUS 0) sent to a login
-- is an item in that user's MOM workspace.
CREATE TABLE wf_run_routing_history (
  run_id                 integer NOT NULL,
  routing_id             integer NOT NULL,
  routing_sub_id         integer NOT NULL,
  sent_by                varchar(50),
  sent_to                varchar(50),           -- login name
  sent_to_stage_id       integer,
  sent_on                timestamp,
  status                 integer,               -- 0 pending, 1 completed, 2 closed
  completed_on           timestamp,
  routing_comments       varchar(2000),
  is_read                integer NOT NULL DEFAULT 0,  -- 0 unread, 1 read
  folder_id              integer NOT NULL DEFAULT 0,  -- workspace folder (0 = inbox)
  PRIMARY KEY (run_id, routing_id, routing_sub_id)
);

-- WS_VIEWS: saved workspace grid layouts (the layout XML is a vault file, FILE_INDEX).
CREATE TABLE ws_views (
  file_id                integer NOT NULL,      -- FILE_INDEX.FILE_ID; read as Int32
  view_name              varchar(100),
  type                   integer,               -- 5 = MOM workspace
  view_type              integer,
  is_public              integer,               -- 0/1
  login_name             varchar(50),
  PRIMARY KEY (file_id)
);

-- WS_USER_DEFAULT_VIEWS: each user's default view per workspace type.
CREATE TABLE ws_user_default_views (
  login_name             varchar(50) NOT NULL,
  type                   integer NOT NULL,      -- 5 = MOM workspace
  file_id                integer,               -- read with a direct (int) cast
  PRIMARY KEY (login_name, type)
);

-- WS_FOLDERS: a user's workspace folders (WF_RUN_ROUTING_HISTORY.FOLDER_ID), listed by the shell.
CREATE TABLE ws_folders (
  folder_id              integer NOT NULL,
  login_name             varchar(50),
  folder_name            varchar(100),
  PRIMARY KEY (folder_id)
);

-- FILE_INDEX: files in the vault (VaultFolder setting). Must not get DOC_ID_ASSO, ASSO_INT_REV_NO
-- or LINK_* columns (joined with DOC_INFO_ASSO unqualified).
CREATE TABLE file_index (
  file_id                integer NOT NULL,
  original_f_name        varchar(500),          -- file name as added (no folder)
  stored_name            varchar(500),          -- name of the file inside the vault folder
  file_size              integer,               -- bytes
  created_by             varchar(50),
  created_on             timestamp,
  PRIMARY KEY (file_id)
);

-- DOC_MSTR: documents of the document module. Pickers return REVISION_NO also as INT_REV_NO.
CREATE TABLE doc_mstr (
  idoc_id                integer NOT NULL,
  doc_no                 varchar(50),
  description            varchar(500),
  revision_no            integer,
  status                 integer,               -- 0 in work, 1 checked out, 2 released, 3 superseded, 4 obsolete (1, 3, 4 cannot get a MOM)
  order_id               integer,               -- ORDER_MSTR.ORDER_ID (the document's work order)
  file_id                integer,               -- FILE_INDEX.FILE_ID of the current file
  PRIMARY KEY (idoc_id)
);

-- DOC_INFO_ASSO: documents or files associated with an object (MOM attachments:
-- LINK_OBJECT_TYPE 4 = MOM, LINK_OBJECT_ID = MOM_ID). Must not get ORIGINAL_F_NAME.
CREATE TABLE doc_info_asso (
  doc_id_asso            integer NOT NULL,
  asso_int_rev_no        integer,               -- revision of the associated document
  file_id                integer,               -- FILE_INDEX.FILE_ID
  idoc_id                integer,               -- DOC_MSTR.IDOC_ID, NULL for a plain file
  link_object_id         integer,
  link_object_type       integer,               -- Nucleus_Objects value, 4 = MOM
  association_type       integer,               -- DocumentTypes / Nucleus_Objects value of the association (MOM, MOM_KEY)
  description            varchar(500),
  PRIMARY KEY (doc_id_asso)
);

-- ORDER_MSTR: work orders (projects).
CREATE TABLE order_mstr (
  order_id               integer NOT NULL,
  order_no               varchar(50),
  description            varchar(500),
  status                 integer,               -- 0 open, 1 closed
  PRIMARY KEY (order_id)
);

-- ORDER_MOM_BOARD: boards of an order and the next MOM serial number per order and board.
CREATE TABLE order_mom_board (
  order_id               integer NOT NULL,
  board_code             varchar(50) NOT NULL,
  next_serial_no         integer,
  PRIMARY KEY (order_id, board_code)
);

-- WBS_TASK: tasks of an order.
CREATE TABLE wbs_task (
  task_id                integer NOT NULL,
  task_name              varchar(200),
  order_id               integer,
  PRIMARY KEY (task_id)
);

-- CR_MST: change requests (DCR).
CREATE TABLE cr_mst (
  cr_id                  integer NOT NULL,
  cr_ref_no              varchar(50),
  description            varchar(500),
  status                 integer,               -- 0 pending, 1 WIP, 2 approved, 3 rejected, 4 submitted
  PRIMARY KEY (cr_id)
);

-- CR_OBJECTS: objects of a change request.
CREATE TABLE cr_objects (
  cr_id                  integer NOT NULL,
  object_id              integer NOT NULL,      -- DOC_MSTR.IDOC_ID
  object_type            integer                -- 0 = main document
);

-- DCN_MST: change notices (DCN).
CREATE TABLE dcn_mst (
  dcn_id                 integer NOT NULL,
  dcn_ref_no             varchar(50),
  description            varchar(500),
  status                 integer,               -- 0 pending, 1 WIP, 2 approved, 3 rejected
  PRIMARY KEY (dcn_id)
);

-- DCN_OBJECTS: objects of a change notice.
CREATE TABLE dcn_objects (
  dcn_id                 integer NOT NULL,
  object_id              integer NOT NULL,      -- DOC_MSTR.IDOC_ID
  object_type            integer                -- 0 = main document
);

-- ERROR_LOG: Tools.ErrorLog.
CREATE TABLE error_log (
  logged_on              timestamp,
  login_name             varchar(50),
  source                 varchar(500),
  module                 varchar(50),
  message                text,
  detail                 text
);

-- AUDIT_LOG: Tools.WriteLog.
CREATE TABLE audit_log (
  logged_on              timestamp,
  login_name             varchar(50),
  operation              varchar(50),           -- LogOperations name (Add, Approve, DELETE)
  object_type            varchar(50),           -- Objects name (MOM, Mom)
  object_id              integer,
  details                text
);

-- TEMP_MAIL_MESSAGE: a mail being composed (the code only clears it: DELETE without WHERE).
CREATE TABLE temp_mail_message (
  login_name             varchar(50),
  subject                varchar(500),
  body                   text
);

-- SEARCH_HISTORY: saved search texts of a user (search combos, cached filters).
CREATE TABLE search_history (
  login_name             varchar(50),
  module                 varchar(50),           -- SearhModule name or the search's name
  search_text            varchar(2000),
  saved_on               timestamp
);

-- =============================================================================================
-- Part 4: columns added by other parts (ALTER TABLE <t> ADD COLUMN ...), one marked block each
-- =============================================================================================
