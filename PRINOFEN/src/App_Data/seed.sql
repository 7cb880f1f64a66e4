-- The rows the site needs to start: the site settings row, one admin role, the admin user
-- (admin / admin; the password as the login hashes it, DESEncrypt.Encrypt(password, 1), the
-- MD5 hex) and full rights (PValue 30) for that role on every page code the admin pages check.

INSERT INTO "SystemData" ("ID", "Dir") VALUES (1, '/');
INSERT INTO "AdminRoles" ("ID", "RoleName") VALUES (1, 'Administrators');
INSERT INTO "Admin" ("ID", "UserName", "PassWord", "IsLock", "RoleId") VALUES (1, 'admin', '21232f297a57a5a743894a0e4a801fc3', 0, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0001', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0002', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0003', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0004', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0005', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0006', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0007', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0008', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0009', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0010', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0011', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0012', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0013', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0014', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0015', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0016', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0017', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0018', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0019', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0020', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0021', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0022', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0024', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0025', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0026', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0027', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0028', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0029', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0030', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0031', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0032', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0033', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0034', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0035', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0036', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0037', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0038', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0039', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0040', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0041', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0042', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0043', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0044', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0045', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0046', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0047', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0048', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0050', 30, 1);
INSERT INTO "AdminPremission" ("PageCode", "PValue", "RoleID") VALUES ('lj0053', 30, 1);

-- The site announcement, one row per language, which the announcement pages load and update as ID 1.
INSERT INTO "Affiche" ("ID") VALUES (1);
INSERT INTO "EnAffiche" ("ID") VALUES (1);

-- The single QQ (CType 2) and WangWang (CType 3) contacts that the inline forms of the QQ list update.
INSERT INTO "QQContact" ("CType") VALUES (2);
INSERT INTO "QQContact" ("CType") VALUES (3);
