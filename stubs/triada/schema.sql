-- The TRIADA table of the database stand-in (stubs/triada/triada_sql.py).
CREATE TABLE [TRIADA] (
    [USUARIO] int,
    [NOM] nvarchar(50),
    [APE1] nvarchar(50),
    [APE2] nvarchar(50),
    [NIF] nvarchar(9),
    [FechaNacimiento] datetime,
    [NumSS] nvarchar(12)
);
