CREATE TABLE AttendanceTbl (Username nvarchar(50), Date nvarchar(50), Attendance nvarchar(50), statuss nvarchar(50), Findreq nvarchar(50), ReqType nvarchar(50));
