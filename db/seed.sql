-- Seed data of the MOM database (stand-in for the larger system's data): the plainest data that
-- lets each job run. No MOM_MASTER rows: tests create their own meetings.

-- Users. TNOMAIL has no e-mail address; PNOVAK has no rights (no SM_RIGHTS rows).
INSERT INTO user_mstr (login_name, user_name, email_id, wbs_view_file_id) VALUES
  ('JSMITH',  'John Smith',  'jsmith@example.com', NULL),  -- convener of BRD1
  ('MBROWN',  'Mary Brown',  'mbrown@example.com', NULL),  -- chairman of BRD1
  ('AKUMAR',  'Anil Kumar',  'akumar@example.com', NULL),  -- member, actionee
  ('LCHEN',   'Li Chen',     'lchen@example.com',  NULL),  -- member, actionee
  ('PNOVAK',  'Petr Novak',  'pnovak@example.com', NULL),  -- no rights at all
  ('TNOMAIL', 'Tom Nomail',  NULL,                 NULL);  -- no e-mail address

-- Rights: JSMITH and MBROWN every right the code checks; AKUMAR and LCHEN Update on MOM.
INSERT INTO sm_rights (login_name, object_name, access_right)
SELECT u.login_name, r.object_name, r.access_right
FROM (VALUES ('JSMITH'), ('MBROWN')) AS u (login_name)
CROSS JOIN (VALUES
  ('MOM', 'Add'), ('MOM', 'Approve'), ('MOM', 'Update'), ('MOM', 'Delete'), ('MOM', 'Modify'),
  ('MOM', 'DoFunction'), ('MOM', 'FullAccess'),
  ('MOMMODIFY', 'Update'), ('MOMMODIFY', 'Insert'),
  ('MomWithOutBoard', 'Approve'), ('MomWithOutBoard', 'Modify'),
  ('EMAIL', 'Delete'),
  ('Committee', 'ReadWrite'),
  ('MOM_KEY', 'Add'), ('MOM_KEY', 'Modify'), ('MOM_KEY', 'Delete')) AS r (object_name, access_right);
INSERT INTO sm_rights (login_name, object_name, access_right) VALUES
  ('AKUMAR', 'MOM', 'Update'),
  ('LCHEN',  'MOM', 'Update');

-- Boards. BRD1: convener JSMITH, chairman MBROWN. BRD2: convener LCHEN, chairman AKUMAR.
INSERT INTO board_mstr (board_code, description, convenor, chairman) VALUES
  ('BRD1', 'Engineering Review Board', 'JSMITH', 'MBROWN'),
  ('BRD2', 'Quality Board',            'LCHEN',  'AKUMAR');

-- Members (USER_TYPE as MOM_MUSTER: 0 permanent, 1 invitee, 2 special invitee).
INSERT INTO board_users (board_code, login_name, user_type) VALUES
  ('BRD1', 'JSMITH', 0), ('BRD1', 'MBROWN', 0), ('BRD1', 'AKUMAR', 0), ('BRD1', 'LCHEN', 0),
  ('BRD1', 'TNOMAIL', 1),
  ('BRD2', 'LCHEN', 0), ('BRD2', 'AKUMAR', 0);

-- Default attendees, copied into MOM_MUSTER when a MOM of the board is created.
INSERT INTO board_default_users (board_code, login_name, user_type) VALUES
  ('BRD1', 'JSMITH', 0), ('BRD1', 'MBROWN', 0), ('BRD1', 'AKUMAR', 0), ('BRD1', 'LCHEN', 0),
  ('BRD2', 'LCHEN', 0), ('BRD2', 'AKUMAR', 0);

-- Reference numbers are typed (0); a test sets 1 to have them generated.
INSERT INTO config_mom (mom_num_autogen) VALUES (0);

INSERT INTO mom_action_type_master (action_type_id, descr) VALUES
  (1, 'Design'), (2, 'Review'), (3, 'Procurement');

INSERT INTO action_type_mstr (code, descr) VALUES
  ('DES', 'Design'), ('REV', 'Review'), ('PRC', 'Procurement');

INSERT INTO action_point_master (action_point_desc) VALUES
  ('Prepare the drawing'), ('Review the document'), ('Send the quotation');

-- Number template of the MOM module (4): MOM-0001, MOM-0002, ...
INSERT INTO ngen_template_master (template_id, module_id, template_name, prefix, next_no, no_width) VALUES
  (1, 4, 'MOM reference', 'MOM-', 1, 4);

-- Workspace folders, one each for JSMITH and AKUMAR.
INSERT INTO ws_folders (folder_id, login_name, folder_name) VALUES
  (1, 'JSMITH', 'Follow-up'),
  (2, 'AKUMAR', 'Vendor items');

-- Orders, their boards, a task.
INSERT INTO order_mstr (order_id, order_no, description, status) VALUES
  (1, 'ORD-001', 'Pump station', 0),
  (2, 'ORD-002', 'Control room', 0);

INSERT INTO order_mom_board (order_id, board_code, next_serial_no) VALUES
  (1, 'BRD1', 1),
  (2, 'BRD1', 1);

INSERT INTO wbs_task (task_id, task_name, order_id) VALUES
  (1, 'Detail design', 1);

-- Documents: DOC-001 released (order 1), DOC-002 in work (order 2). Their vault files are not
-- seeded (FILE_INDEX rows only).
INSERT INTO file_index (file_id, original_f_name, stored_name, file_size, created_by, created_on) VALUES
  (1, 'DOC-001.pdf', '1.pdf', 1024, 'JSMITH', '2024-01-10 09:00:00'),
  (2, 'DOC-002.pdf', '2.pdf', 2048, 'JSMITH', '2024-01-11 09:00:00');

INSERT INTO doc_mstr (idoc_id, doc_no, description, revision_no, status, order_id, file_id) VALUES
  (1, 'DOC-001', 'Pump layout',         0, 2, 1, 1),
  (2, 'DOC-002', 'Control room wiring', 0, 0, 2, 2);

-- A change request and a change notice, both pending, with their main documents.
INSERT INTO cr_mst (cr_id, cr_ref_no, description, status) VALUES
  (1, 'CR-001', 'Change the pump size', 0);
INSERT INTO cr_objects (cr_id, object_id, object_type) VALUES (1, 1, 0);

INSERT INTO dcn_mst (dcn_id, dcn_ref_no, description, status) VALUES
  (1, 'DCN-001', 'Rewire the panel', 0);
INSERT INTO dcn_objects (dcn_id, object_id, object_type) VALUES (1, 2, 0);
