-- SQL Server schema of the database DB_S-Tracker that ValvaRio reads and writes.
-- The test stations fill EOL, BLE_TEST and UWB_TEST; ValvaRio reads them and inserts into Packing1.
-- Run: sqlcmd -S <server> -U <user> -P <password> -i DB_S-Tracker.sql
CREATE DATABASE [DB_S-Tracker];
GO
USE [DB_S-Tracker];
GO
CREATE TABLE EOL
(
    EOL_Serial_No varchar(50) NOT NULL,
    EOL_Last_Flag char(1) NOT NULL,
    EOL_Result varchar(10) NOT NULL,
    EOL_NVC_Manufacture_ID varchar(50) NULL,
    EOL_NVC_Model_Name varchar(50) NULL,
    EOL_NVC_Setup_ID varchar(10) NULL
);
CREATE TABLE BLE_TEST
(
    BLE_Serial_No varchar(50) NOT NULL,
    BLE_Last_Flag char(1) NOT NULL,
    BLE_Result varchar(10) NOT NULL
);
CREATE TABLE UWB_TEST
(
    UWB_Serial_No varchar(50) NOT NULL,
    UWB_Last_Flag char(1) NOT NULL,
    UWB_Result varchar(10) NOT NULL
);
CREATE TABLE Packing1
(
    Packing1_Maker varchar(50) NULL,
    Packing1_Model varchar(50) NULL,
    Packing1_Model_No varchar(10) NULL,
    Packing1_Operator varchar(50) NULL,
    Packing1_Lot_No varchar(50) NULL,
    Packing1_Production_Date varchar(30) NULL,
    Packing1_Line_No varchar(50) NULL,
    Packing1_Serial_No varchar(50) NOT NULL,
    Packing1_Product_Label varchar(255) NULL,
    Packing1_Test_Result varchar(10) NULL,
    Packing1_Qrcode varchar(255) NULL,
    Packing1_Scan varchar(10) NULL,
    Packing1_Result varchar(10) NULL
);
GO
