-- SMS window (012) closed: its send list goes (what was sent keeps its recipients in
-- SMS_OUTBOX_TO). Parameter: TempName.
DELETE FROM SMS_RECIPIENT WHERE TempName = @TempName;
DELETE FROM SMS_SESSION WHERE TempName = @TempName;
