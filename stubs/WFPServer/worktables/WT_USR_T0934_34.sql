-- 009 Excel print: the Excel templates of order printing (WFPSYS_File rows of WK_USR_T0934).
SELECT FileID, FileName, FileVersion FROM WFPSYS_File WHERE 业务名称 = 'WK_USR_T0934' ORDER BY FileID;
