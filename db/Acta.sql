CREATE TABLE AgenteKVPS (
  tbCountry char(3) NOT NULL,
  AgenteCodigo integer NOT NULL,
  MarcaCodigo char(2) NOT NULL,
  KVPSSales char(10) NULL,
  KVPSService char(10) NULL,
  PRIMARY KEY (tbCountry, AgenteCodigo, MarcaCodigo)
);
CREATE TABLE Agente (
  tbCountry char(3) NOT NULL,
  AgenteCodigo integer NOT NULL,
  AgenteLocalId varchar(40) NOT NULL,
  PRIMARY KEY (tbCountry, AgenteCodigo)
);
CREATE TABLE Marca (
  tbCountry char(3) NOT NULL,
  MarcaCodigo char(2) NOT NULL,
  MarcaCarAdvisor smallint NULL,
  PRIMARY KEY (tbCountry, MarcaCodigo)
);
