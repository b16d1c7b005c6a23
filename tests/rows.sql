-- Test rows (ids start with t), loaded by the tests; a user may load them to try the endpoints.
DELETE FROM customer WHERE cust_id LIKE 't%'; DELETE FROM dept WHERE dept_id LIKE 't%'; DELETE FROM users WHERE user_id LIKE 't%';
DELETE FROM orders WHERE ord_id LIKE 't%'; DELETE FROM gps WHERE phone LIKE 't%'; DELETE FROM daily_log WHERE user_id LIKE 't%';
INSERT INTO customer VALUES ('tC1', 'Cust 1');
INSERT INTO dept VALUES ('tD1', 'tC1', 'Dept 1', 25, 121), ('tD2', 'tC1', 'Dept 2', 26, 122);
INSERT INTO users VALUES ('tU1', 'pw', 'tD1', 'tP1'), ('tU2', 'pw', 'tD2', NULL), ('tU3', 'pw', 'tD1', NULL);
INSERT INTO orders VALUES
 ('tO1', 'tPRO1', 'tA1', 'tD1', 'tP1', 'From 1', 25, 121, 'To 1', 25.1, 121, '2026-01-01 08:00', '2026-01-01 08:10', '2026-01-01 10:00'),
 ('tO2', 'tPRO2', 'tA1', 'tD1', 'tP2', 'From 2', 25, 121, 'To 2', 25.1, 121, '2026-01-01 09:00', NULL, NULL);
INSERT INTO gps VALUES ('tP1', 25, 121, 0, '2026-01-01 07:00'), ('tP1', 25, 121, 10, '2026-01-01 08:05'),
 ('tP1', 25.005, 121, 20, '2026-01-01 08:20'), ('tP1', 25.01, 121, 30, '2026-01-01 08:30'), ('tP1', 25.095, 121, 40, '2026-01-01 08:50'),
 ('tP1', 25.1, 121, 50, '2026-01-01 09:50'), ('tP1', 25.1005, 121, 0, '2026-01-01 11:00'), ('tP2', 25.3, 121, 60, '2026-01-01 09:30'),
 ('tP3', 30.001, 120.001, 0, '2026-02-02 08:00'), ('tP3', 30.002, 120.002, 0, '2026-02-02 09:00'), ('tP3', 31, 121, 0, '2026-02-02 10:00');
INSERT INTO daily_log VALUES ('tU1', 'drive', '2026-03-03 08:00', '2026-03-03 10:00'), ('tU1', 'rest', '2026-03-03 10:00', '2026-03-03 10:30'),
 ('tU1', 'drive', '2026-03-03 11:00', '2026-03-03 12:00'), ('tU2', 'drive', '2026-03-03 09:00', '2026-03-03 10:00');
