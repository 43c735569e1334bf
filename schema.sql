-- The one database that the three readers write into (the code's default name: superticker).
-- Load it with: mysql < schema.sql
CREATE DATABASE IF NOT EXISTS superticker;
USE superticker;

-- Heartbeats of the readers: one row per AgentStatus.HeartBeat(status, detail, minutes) call
-- (ReaderUtils stand-in, stubs/ReaderUtils/AgentStatus.cs).
CREATE TABLE IF NOT EXISTS heartbeat (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AgentName VARCHAR(255) NOT NULL,
  Status TINYINT(1) NOT NULL,
  StatusDetail TEXT,
  IntervalMinutes INT NOT NULL,
  BeatTime DATETIME NOT NULL
);

-- SYVIVO Promo Reader (BelmeVex): where the day's SYVIVO file lies, the promos it enhances,
-- their topics, their channel links and the SYVIVO stations mapped to channels.
CREATE TABLE IF NOT EXISTS smc_preferences (
  GroupName VARCHAR(64) NOT NULL,
  KeyName VARCHAR(64) NOT NULL,
  KeyValue VARCHAR(1024) NULL,
  PRIMARY KEY (GroupName, KeyName)
);

CREATE TABLE IF NOT EXISTS promo (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Identifier VARCHAR(64) NOT NULL,
  descriptor VARCHAR(255) NULL,
  SpotTopicID INT NULL,
  KEY (Identifier)
);

CREATE TABLE IF NOT EXISTS promo_topic (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SpotID VARCHAR(64) NOT NULL,
  SpotName VARCHAR(255) NOT NULL,
  KEY (SpotID)
);

CREATE TABLE IF NOT EXISTS promo_channel (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  promoID INT NOT NULL,
  channelID INT UNSIGNED NOT NULL,
  KEY (promoID, channelID)
);

CREATE TABLE IF NOT EXISTS promo_syvivo_channel_map (
  SYVIVOChannelName VARCHAR(64) NOT NULL PRIMARY KEY,
  ChannelID INT UNSIGNED NOT NULL
);

-- The stats feed reader (BelraFen): one row per league and feed game id, written by its
-- DatabaseAccessor (games and odds); rows whose expires has passed are deleted by the reader.
CREATE TABLE IF NOT EXISTS score (
    league VARCHAR(16) NOT NULL,
    datafeed_id BIGINT NOT NULL,
    sport VARCHAR(16) NULL,
    state VARCHAR(32) NULL,
    status VARCHAR(64) NULL,
    period VARCHAR(32) NULL,
    gameclock VARCHAR(16) NULL,
    gamestart DATETIME NULL,
    onairtime DATETIME NULL,
    expires DATETIME NULL,
    v_team_id INT NULL,
    v_team VARCHAR(16) NULL,
    v_nickname VARCHAR(64) NULL,
    v_city VARCHAR(64) NULL,
    v_score VARCHAR(8) NULL,
    v_record VARCHAR(32) NULL,
    v_rank VARCHAR(8) NULL,
    v_shots VARCHAR(8) NULL,
    v_powerplay VARCHAR(16) NULL,
    v_hits VARCHAR(8) NULL,
    v_errors VARCHAR(8) NULL,
    h_team_id INT NULL,
    h_team VARCHAR(16) NULL,
    h_nickname VARCHAR(64) NULL,
    h_city VARCHAR(64) NULL,
    h_score VARCHAR(8) NULL,
    h_record VARCHAR(32) NULL,
    h_rank VARCHAR(8) NULL,
    h_shots VARCHAR(8) NULL,
    h_powerplay VARCHAR(16) NULL,
    h_hits VARCHAR(8) NULL,
    h_errors VARCHAR(8) NULL,
    v_possession TINYINT(1) NULL,
    yards_from_goal INT NULL,
    down VARCHAR(32) NULL,
    outs VARCHAR(8) NULL,
    balls VARCHAR(8) NULL,
    strikes VARCHAR(8) NULL,
    batter_firstname VARCHAR(64) NULL,
    batter_lastname VARCHAR(64) NULL,
    runner_1st TINYINT(1) NULL,
    runner_2nd TINYINT(1) NULL,
    runner_3rd TINYINT(1) NULL,
    double_header_game1 TINYINT(1) NULL,
    double_header_game2 TINYINT(1) NULL,
    v_odds VARCHAR(16) NULL,
    h_odds VARCHAR(16) NULL,
    total VARCHAR(16) NULL,
    PRIMARY KEY (league, datafeed_id),
    KEY ix_score_expires (expires)
);
