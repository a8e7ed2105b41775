create table patientoutd (billno varchar(20), pid varchar(20), pname varchar(100), paddr varchar(200), ptphno varchar(20), pbookdate datetime, ptime varchar(20), pfee decimal(10,2), odid int, hid int, status int);
create table doctorfees (odid int, hid int, docname varchar(100));
create table cancel_booking (cancel_id varchar(20), billno varchar(20), pid varchar(20), book_date datetime, cause_payment varchar(200), original_amount decimal(10,2), cancel_applydate datetime, refund_amount decimal(10,2), cancel_status int, hid int);
create table cancel_booking_backup (cancel_id varchar(20), billno varchar(20), pid varchar(20), book_date datetime, cause_payment varchar(200), original_amount decimal(10,2), cancel_applydate datetime, refund_amount decimal(10,2), cancel_status int, hid int);
