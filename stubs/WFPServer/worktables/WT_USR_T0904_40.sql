-- 007 sync: page @oCurrentPage (from 0) of @oPageSize rows of 分销商等级价格 (WFPUSER_T0316) changed since the local watermark.
SELECT * FROM POS_分销商等级价格 WHERE rowver > coalesce((SELECT max(CAST(rowver AS INTEGER)) FROM temp.Table1), 0) ORDER BY rowver LIMIT CAST(@oPageSize AS INTEGER) OFFSET CAST(@oCurrentPage AS INTEGER) * CAST(@oPageSize AS INTEGER);
