DROP TABLE IF EXISTS item;
CREATE TABLE item(sku INTEGER, title TEXT, price REAL);
INSERT INTO item VALUES (10, 'lamp', 19.5), (20, 'chair', 45), (30, 'rug', 99.9);
