-- Schema of ConfigData2023.sdf (ConfigDataContext), in SQL Server Compact's types.
-- Table = entity class name, columns = its public properties (zaltaZo/src/Data/Models).

CREATE TABLE CLASS_ASSIGN_DAT (
    CLASS_CD int NOT NULL,
    CLASS_NAME nvarchar(100) NULL,
    TEACHER_CD int NOT NULL,
    GAKUNEN_CD int NOT NULL,
    CLASS_ID int NOT NULL,
    CLASS_TYPE_CD tinyint NOT NULL,
    IS_KYOKA_1 tinyint NULL,
    IS_KYOKA_2 tinyint NULL,
    IS_KYOKA_3 tinyint NULL,
    IS_KYOKA_4 tinyint NULL,
    IS_KYOKA_5 tinyint NULL,
    IS_KYOKA_6 tinyint NULL,
    IS_KYOKA_7 tinyint NULL,
    IS_KYOKA_8 tinyint NULL,
    IS_KYOKA_9 tinyint NULL,
    IS_KYOKA_10 tinyint NULL,
    IS_KYOKA_11 tinyint NULL,
    IS_KYOKA_12 tinyint NULL
);

CREATE TABLE CONFIG_INFO_DAT (
    TYPE_CD int NOT NULL,
    GAKUNEN_CD int NOT NULL,
    CLASS_CD int NOT NULL,
    TEACHER_CD int NOT NULL,
    KEY_NAME nvarchar(100) NULL,
    KEY_VALUE nvarchar(512) NULL
);

CREATE TABLE GAKKI_SETTING_DAT (
    GAKKI_CD int NOT NULL,
    START_DATE datetime NOT NULL,
    END_DATE datetime NOT NULL
);

CREATE TABLE JIDO_DAT (
    JIDO_CD int NOT NULL,
    CLASS_CD int NOT NULL,
    JIDO_NAME nvarchar(100) NULL,
    JIDO_NAME_KANA nvarchar(100) NULL,
    SYUSSEKI_BANGO int NOT NULL,
    SEIBETU tinyint NULL,
    TENSYUTU tinyint NULL,
    BIRTHDAY nvarchar(20) NULL,
    JIDO_KANRI_CD nvarchar(50) NULL
);

CREATE TABLE KYOKA_LOCK_DAT (
    TEACHER_CD int NOT NULL,
    CLASS_CD int NOT NULL,
    KYOKA_CD int NOT NULL,
    GAKKI_CD int NOT NULL,
    LOCK bit NOT NULL
);

CREATE TABLE TEACHER_DAT (
    TEACHER_CD int IDENTITY(1,1) NOT NULL,
    TEACHER_NAME nvarchar(100) NULL,
    TEACHER_FUKU_NAME nvarchar(100) NULL,
    PASSWORD nvarchar(100) NULL,
    HIMITU_SITUMON_CD int NULL,
    HIMITU_KOTAE nvarchar(100) NULL,
    IS_ADMIN tinyint NOT NULL,
    SAITEN_FOLDER_PATH nvarchar(260) NULL
);

CREATE TABLE TEST_SETTING_DAT (
    NENDO int NOT NULL,
    GAKUNEN_CD int NOT NULL,
    GAKKI_CD int NOT NULL,
    KYOKA_CD int NOT NULL,
    JYUNKYO_CD int NOT NULL,
    HAKKO_CD int NOT NULL,
    TEST_TYPE_CD int NOT NULL,
    IS_USE tinyint NOT NULL,
    IS_KIMATSU int NOT NULL,
    IS_CHALLENGESEAT int NOT NULL,
    SIMPLE_TESTTYPE_CD int NOT NULL
);
