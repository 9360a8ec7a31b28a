-- The bureau database's Setting table, as the settings facade reads it. OfficeFk null: a general setting.
CREATE TABLE IF NOT EXISTS Setting (
    OfficeFk integer NULL,
    Name text NOT NULL,
    Value text NULL
);
