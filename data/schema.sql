-- The tender site's database: tables and seed data. Bids come from the bidders' part of the site.
-- Passwords are kept as bcrypt hashes made by pgcrypto's crypt().
create extension pgcrypto;
create table state (stateid serial primary key, statename varchar(50));
create table city (cityid serial primary key, stateid int, cityname varchar(50));
create table category (categoryid serial primary key, categoryname varchar(50));
create table subcategory (subcategoryid serial primary key, categoryid int, subcategoryname varchar(50));
create table companyprofile (profileid serial primary key, companyname varchar(100), firstname varchar(50), lastname varchar(50),
  gender varchar(10), address varchar(200), stateid int, cityid int, mobileno varchar(15), emailid varchar(100) unique,
  password varchar(60), userimage varchar(200), headquarter varchar(50), headaddress varchar(200));
create table tenderdetails (tenderid serial primary key, tendercode varchar(20), tendertitle varchar(100), uploaddate date,
  tenderimage varchar(200), tenderdescription varchar(500), minimumcost numeric(12,2), profileid int, categoryid int,
  subcategoryid int, stateid int, cityid int, startdate date, enddate date, tenderstatus varchar(50));
create table biddetails (bidid serial primary key, tenderid int references tenderdetails on delete cascade,
  biddername varchar(100), emailid varchar(100), bidamount numeric(12,2), status varchar(20) default 'Select', isdone boolean default false);

insert into state (statename) values ('Maharashtra'), ('Gujarat'), ('Karnataka');
insert into city (stateid, cityname) values (1, 'Mumbai'), (1, 'Pune'), (2, 'Ahmedabad'), (2, 'Surat'), (3, 'Bangalore');
insert into category (categoryname) values ('Construction'), ('Electrical'), ('Supplies');
insert into subcategory (categoryid, subcategoryname) values (1, 'Roads'), (1, 'Buildings'), (2, 'Wiring'), (2, 'Street Lights'), (3, 'Stationery');
insert into companyprofile (companyname, firstname, lastname, gender, address, stateid, cityid, mobileno, emailid, password, userimage, headquarter, headaddress) values
  ('Acme Builders', 'Asha', 'Patil', 'Female', '12 Hill Road', 1, 2, '9800000001', 'acme@tender.example', crypt('acme123', gen_salt('bf')), '~/UserImage/acme.jpg', 'Delhi', '1 Janpath'),
  ('Volt Works', 'Ravi', 'Shah', 'Male', '4 Ring Road', 2, 3, '9800000002', 'volt@tender.example', crypt('volt123', gen_salt('bf')), '', 'Delhi', '9 Janpath'),
  ('Paper Mart', 'Meena', 'Rao', 'Female', '7 MG Road', 3, 5, '9800000003', 'paper@tender.example', crypt('paper123', gen_salt('bf')), '', 'Bangalore', '7 MG Road');
insert into tenderdetails (tendercode, tendertitle, uploaddate, tenderimage, tenderdescription, minimumcost, profileid, categoryid, subcategoryid, stateid, cityid, startdate, enddate, tenderstatus) values
  ('T001', 'Pune ring road repair', '2026-11-02', '~/TenderImage/road.jpg', 'Resurface 12 km of the ring road.', 500000, 1, 1, 1, 1, 2, '2026-11-05', '2026-12-31', 'Tenders is under bid'),
  ('T002', 'Office building', '2026-11-02', '', 'Four storey office block.', 900000, 1, 1, 2, 1, 1, '2026-11-05', '2027-01-31', 'Tenders is under bid'),
  ('T003', 'School road widening', '2026-11-09', '', 'Widen the road to the school.', 300000, 1, 1, 1, 1, 2, '2026-11-10', '2027-01-15', 'Tenders is under bid'),
  ('T004', 'Street lights', '2026-11-09', '', 'LED street lights for the old city.', 200000, 2, 2, 4, 2, 3, '2026-11-10', '2026-12-20', 'Tenders is under bid'),
  ('T005', 'Office paper', '2026-11-16', '', 'A year of paper for the offices.', 50000, 3, 3, 5, 3, 5, '2026-11-17', '2026-12-17', 'Tenders is under bid'),
  ('T006', 'Station wiring', '2026-11-02', '', 'Rewire the bus station.', 150000, 2, 2, 3, 2, 4, '2026-11-03', '2026-12-15', 'Tenders is under bid');
insert into biddetails (tenderid, biddername, emailid, bidamount) values
  (1, 'Road Kings', 'roadkings@bidder.example', 480000), (1, 'Tar and Co', 'tar@bidder.example', 495000),
  (2, 'Brick Base', 'brick@bidder.example', 880000), (3, 'Road Kings', 'roadkings@bidder.example', 290000);
