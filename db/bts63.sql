-- The BTS server's database bts63: the tables and columns that the client's SQL reads and writes.
-- dev_uid = device type * 10000 + device id.
-- Tables the server adds at run time, made LIKE the ones here:
--   h_test<yyyyMMdd...> (LIKE test) and the other <yyyyMMdd...>-suffixed tables (h_bts612_chlmap, h_bts613_step,
--   bts_dfdata_finish, cap_step/83/85, h_log_mid/83/85), the data tables data_<...> and aux_data_<...>;
--   for the 9 series: per channel test tables <nuid as 8 hex digits>_<channel> and barcode tables barcode_<yyyyMMdd>.
-- The server runs with lower_case_table_names = 1 (names are matched without case).

CREATE TABLE svr_info (
  svr_version VARCHAR(32),
  svr_guid VARCHAR(64)
);

CREATE TABLE device (
  dev_uid INT UNSIGNED NOT NULL,
  main_first_table VARCHAR(64)
);

-- running tests; a finished test moves to h_test<suffix>
CREATE TABLE test (
  dev_uid INT UNSIGNED NOT NULL,
  unit_id TINYINT UNSIGNED NOT NULL,
  chl_id SMALLINT UNSIGNED NOT NULL,
  test_id INT UNSIGNED NOT NULL,
  start_time DATETIME,
  end_time DATETIME,
  rec_num INT UNSIGNED,
  batch_no VARCHAR(255),
  battery_code VARCHAR(255),
  creator VARCHAR(255),
  info VARCHAR(1024),
  step_name VARCHAR(512),
  ndc_path VARCHAR(512),
  main_first_table VARCHAR(64),
  main_second_table VARCHAR(64)
);

-- finished tests of servers before 8.0.0 (before 6.22 the only one); their notes and barcodes are in
-- test_note and barcode_history
CREATE TABLE h_test (
  dev_uid INT UNSIGNED NOT NULL,
  unit_id TINYINT UNSIGNED NOT NULL,
  chl_id SMALLINT UNSIGNED NOT NULL,
  test_id INT UNSIGNED NOT NULL,
  start_time DATETIME,
  end_time DATETIME,
  rec_num INT UNSIGNED,
  ndc_path VARCHAR(512),
  main_first_table VARCHAR(64),
  main_second_table VARCHAR(64)
);

CREATE TABLE test_note (
  dev_uid INT UNSIGNED NOT NULL,
  unit_id TINYINT UNSIGNED NOT NULL,
  chl_id SMALLINT UNSIGNED NOT NULL,
  test_id INT UNSIGNED NOT NULL,
  pair_id INT UNSIGNED NOT NULL,
  batch_no VARCHAR(255),
  creator VARCHAR(255),
  info VARCHAR(1024),
  sn VARCHAR(255),
  formation_name VARCHAR(255),
  step_name VARCHAR(512),
  update_time DATETIME
);

CREATE TABLE barcode_history (
  dev_uid INT UNSIGNED NOT NULL,
  unit_id TINYINT UNSIGNED NOT NULL,
  chl_id SMALLINT UNSIGNED NOT NULL,
  test_id INT UNSIGNED NOT NULL,
  battery_code VARCHAR(255)
);

CREATE TABLE barcode_current LIKE barcode_history;

-- battery barcode and the barcode BDMS links to it
CREATE TABLE bdms_barcode (
  battery_code VARCHAR(255) NOT NULL,
  bdms_barcode VARCHAR(255)
);

-- per-test tables that the history delete clears
CREATE TABLE remark (
  dev_uid INT UNSIGNED NOT NULL,
  unit_id TINYINT UNSIGNED NOT NULL,
  chl_id SMALLINT UNSIGNED NOT NULL,
  test_id INT UNSIGNED NOT NULL
);

CREATE TABLE h_version LIKE remark;
CREATE TABLE h_version_xwj LIKE remark;
CREATE TABLE bts_step_modify LIKE remark;
CREATE TABLE h_multichl LIKE remark;
CREATE TABLE h_bts613_step LIKE remark;
CREATE TABLE bts_dfdata_finish LIKE remark;
CREATE TABLE cap_plat LIKE remark;
CREATE TABLE cap_plat83 LIKE remark;

CREATE TABLE h_comb_zwj_map (
  dev_type TINYINT UNSIGNED NOT NULL,
  dev_id_real SMALLINT UNSIGNED NOT NULL,
  unit_id_real TINYINT UNSIGNED NOT NULL,
  chl_id_real SMALLINT UNSIGNED NOT NULL,
  test_id INT UNSIGNED NOT NULL
);

-- a test moved from one channel to another: move_* is where it went
CREATE TABLE h_bts_step_move (
  dev_uid INT UNSIGNED NOT NULL,
  unit_id TINYINT UNSIGNED NOT NULL,
  chl_id SMALLINT UNSIGNED NOT NULL,
  test_id INT UNSIGNED NOT NULL,
  move_dev_uid INT UNSIGNED NOT NULL,
  move_unit_id TINYINT UNSIGNED NOT NULL,
  move_chl_id SMALLINT UNSIGNED NOT NULL,
  move_test_id INT UNSIGNED NOT NULL,
  move_time DATETIME,
  first_test_index VARCHAR(64)
);

-- step capacities; the 85 (Plus) tables have a flat chl_id and no unit_id
CREATE TABLE cap_step (
  dev_uid INT UNSIGNED NOT NULL,
  unit_id TINYINT UNSIGNED NOT NULL,
  chl_id SMALLINT UNSIGNED NOT NULL,
  test_id INT UNSIGNED NOT NULL,
  seq_id INT UNSIGNED NOT NULL,
  test_vol INT
);

CREATE TABLE cap_step83 LIKE cap_step;

CREATE TABLE cap_step85 (
  dev_uid INT UNSIGNED NOT NULL,
  chl_id SMALLINT UNSIGNED NOT NULL,
  test_id INT UNSIGNED NOT NULL,
  seq_id INT UNSIGNED NOT NULL,
  test_vol INT
);

CREATE TABLE cap_plat85 (
  dev_uid INT UNSIGNED NOT NULL,
  chl_id SMALLINT UNSIGNED NOT NULL,
  test_id INT UNSIGNED NOT NULL
);

-- device logs of a test
CREATE TABLE h_log_mid (
  dev_uid INT UNSIGNED NOT NULL,
  unit_id TINYINT UNSIGNED NOT NULL,
  chl_id SMALLINT UNSIGNED NOT NULL,
  test_id INT UNSIGNED NOT NULL,
  seq_id INT UNSIGNED NOT NULL,
  step_id INT UNSIGNED,
  test_atime DATETIME,
  test_ir INT UNSIGNED,
  test_vol INT,
  test_cur INT,
  test_capchg BIGINT UNSIGNED,
  test_capdchg BIGINT UNSIGNED,
  test_engchg BIGINT UNSIGNED,
  test_engdchg BIGINT UNSIGNED
);

CREATE TABLE h_log_mid83 LIKE h_log_mid;

CREATE TABLE log_mid85 (
  dev_uid INT UNSIGNED NOT NULL,
  chl_id SMALLINT UNSIGNED NOT NULL,
  test_id INT UNSIGNED NOT NULL,
  log_seq_id INT UNSIGNED NOT NULL,
  test_atime DATETIME,
  log_code INT UNSIGNED,
  value1 BIGINT UNSIGNED,
  value2 BIGINT UNSIGNED,
  value3 BIGINT UNSIGNED,
  value4 BIGINT UNSIGNED,
  value5 BIGINT UNSIGNED
);

CREATE TABLE h_log_mid85 LIKE log_mid85;

-- channel maps
CREATE TABLE bts612_chlmap (
  dev_uid INT UNSIGNED NOT NULL,
  unit_id TINYINT UNSIGNED NOT NULL,
  chl_map_id TINYINT UNSIGNED NOT NULL,
  aux_chl_map_id TINYINT UNSIGNED NOT NULL,
  real_chl_id TINYINT UNSIGNED NOT NULL,
  chl_type TINYINT UNSIGNED NOT NULL
);

CREATE TABLE h_bts612_chlmap (
  dev_uid INT UNSIGNED NOT NULL,
  unit_id TINYINT UNSIGNED NOT NULL,
  chl_map_id TINYINT UNSIGNED NOT NULL,
  aux_chl_map_id TINYINT UNSIGNED NOT NULL,
  real_chl_id TINYINT UNSIGNED NOT NULL,
  chl_type TINYINT UNSIGNED NOT NULL,
  test_id INT UNSIGNED NOT NULL
);

CREATE TABLE thermostat_map (
  dev_uid INT UNSIGNED NOT NULL,
  thermostat_type INT NOT NULL,
  thermostat_id INT NOT NULL,
  floor_id INT NOT NULL,
  unit_id TINYINT UNSIGNED NOT NULL,
  chl_id SMALLINT UNSIGNED NOT NULL
);

-- parallel channels: the rows with one insert_time form one group
CREATE TABLE multichl (
  dev_uid INT UNSIGNED NOT NULL,
  unit_id TINYINT UNSIGNED NOT NULL,
  chl_id SMALLINT UNSIGNED NOT NULL,
  insert_time DATETIME NOT NULL
);

-- MES binding of a channel
CREATE TABLE QuavilorMesBindinfo (
  dev_uid INT UNSIGNED NOT NULL,
  unit_id TINYINT UNSIGNED NOT NULL,
  chl_id SMALLINT UNSIGNED NOT NULL,
  lot_id VARCHAR(255)
);

-- the buses of a channel: lists of bus numbers as text, e.g. '1,2' (the client also makes it when missing)
CREATE TABLE bus_index_map (
  dev_uid INT UNSIGNED NOT NULL,
  unit_id TINYINT UNSIGNED NOT NULL,
  chl_id SMALLINT UNSIGNED NOT NULL,
  can_bus_index VARCHAR(64),
  msg_chl VARCHAR(64),
  rs485_bus_index VARCHAR(64)
);

-- a channel's mapping onto the device's external adapter configuration (guid)
CREATE TABLE external_adapter_map (
  dev_uid INT UNSIGNED NOT NULL,
  unit_id TINYINT UNSIGNED NOT NULL,
  chl_id SMALLINT UNSIGNED NOT NULL,
  guid VARCHAR(64),
  map_info VARCHAR(1024)
);

-- the external adapter configuration last sent to a device, as JSON
CREATE TABLE external_adapter_config (
  dev_uid INT UNSIGNED NOT NULL,
  config TEXT
);

-- current ranges of a channel, alone and as the head of a parallel group
CREATE TABLE chl_range (
  dev_uid INT UNSIGNED NOT NULL,
  unit_id TINYINT UNSIGNED NOT NULL,
  chl_id SMALLINT UNSIGNED NOT NULL,
  chg_curr_range DOUBLE,
  chg_paral_range DOUBLE
);

-- the start information of a test: its step file (xml), adapter information and adapter map
CREATE TABLE step_start_xml (
  dev_uid INT UNSIGNED NOT NULL,
  unit_id TINYINT UNSIGNED NOT NULL,
  chl_id SMALLINT UNSIGNED NOT NULL,
  test_id INT UNSIGNED NOT NULL,
  step_xml MEDIUMTEXT,
  adapter_info TEXT,
  adapter_map TEXT
);

-- the DBC files (xml) of a test
CREATE TABLE chl_dbc (
  dev_uid INT UNSIGNED NOT NULL,
  unit_id TINYINT UNSIGNED NOT NULL,
  chl_id SMALLINT UNSIGNED NOT NULL,
  test_id INT UNSIGNED NOT NULL,
  dbc_xml MEDIUMTEXT
);

-- 9 series: the per-channel test table <nuid as 8 hex digits>_<channel> is made LIKE test9;
-- bgn_time and end_time are microseconds since 1970-01-01 local time; a test's own row has data_type 0,
-- with its step file name and the real-time parameters the channel reports (JSON list)
CREATE TABLE test9 (
  mid_nuid INT UNSIGNED NOT NULL,
  mid_dev_id INT,
  unit_id INT,
  chl_phyid INT,
  test_datasn INT UNSIGNED,
  test_id INT UNSIGNED NOT NULL,
  bgn_time BIGINT,
  end_time BIGINT,
  creator VARCHAR(64),
  batch VARCHAR(64),
  description VARCHAR(255),
  data_type INT,
  step_name VARCHAR(512),
  rt_param TEXT
);

-- 9 series: the barcode table barcode_<yyyyMMdd> is made LIKE barcode9
CREATE TABLE barcode9 (
  mid_nuid INT UNSIGNED NOT NULL,
  unit_id INT,
  chl_phyid INT,
  test_id INT UNSIGNED NOT NULL,
  barcode VARCHAR(64)
);

-- 9 series logs, one table per middle machine, made by the server at run time: `<nuid as 8 lowercase hex digits>_log`
-- (mid_nuid INT UNSIGNED, mid_dev_id INT, unit_id INT, chl_phyid INT, test_id INT, log_code INT UNSIGNED,
--  log_sn INT UNSIGNED, local_time BIGINT UNSIGNED: microseconds since 1970)

-- bin data a channel logged (BinDataHistory); bin_data: utf-8 xml, root BinData holding DBC and SMBUS elements
CREATE TABLE bin_data_log (
  dev_uid INT UNSIGNED NOT NULL,
  unit_id TINYINT UNSIGNED NOT NULL,
  chl_id SMALLINT UNSIGNED NOT NULL,
  log_time DATETIME,
  bin_data BLOB
);
