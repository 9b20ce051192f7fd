CREATE TABLE UserCustomizations (
  UserCustomizationsId char(40) NOT NULL,
  UserCustomizationsKey varchar(200) NOT NULL,
  UserCustomizationsValue text NOT NULL,
  PRIMARY KEY (UserCustomizationsId, UserCustomizationsKey)
);
