CREATE TABLE IF NOT EXISTS customer (cust_id varchar PRIMARY KEY, cust_name varchar);
CREATE TABLE IF NOT EXISTS dept (dept_id varchar PRIMARY KEY, cust_id varchar, dept_name varchar, lat float8, lng float8);
CREATE TABLE IF NOT EXISTS users (user_id varchar PRIMARY KEY, pswd varchar, dept_id varchar, phone varchar);
CREATE TABLE IF NOT EXISTS orders (ord_id varchar PRIMARY KEY, pro_no varchar, a_id varchar, dept_id varchar, phone varchar,
    from_addr varchar, from_lat float8, from_lng float8, to_addr varchar, to_lat float8, to_lng float8,
    order_time timestamp, depart_time timestamp, arrive_time timestamp);
CREATE TABLE IF NOT EXISTS gps (phone varchar, lat float8, lng float8, speed float8, gps_time timestamp);
CREATE TABLE IF NOT EXISTS daily_log (user_id varchar, status varchar, start_time timestamp, end_time timestamp);
