-- Tables that oEmpresa reads. empTipoEmpresa: '0' CNPJ, '1' CEI.
CREATE TABLE IF NOT EXISTS EMPRESA (
    empCodEmpresa CHAR(5) PRIMARY KEY,
    empRazaoSocial VARCHAR(50),
    empNomeFantasia VARCHAR(20),
    empTipoEmpresa CHAR(1),
    empCodEmpresaMae CHAR(5),
    empNroLicenca INTEGER,
    empNroEstacoes SMALLINT
);

CREATE TABLE IF NOT EXISTS SIS_USUARIO_PERFIL (
    CodUsuario VARCHAR(20),
    CodPerfil INTEGER,
    PRIMARY KEY (CodUsuario, CodPerfil)
);

CREATE TABLE IF NOT EXISTS SIS_PERFIL_EMPRESA (
    CodPerfil INTEGER,
    CodEmpresa CHAR(5),
    PRIMARY KEY (CodPerfil, CodEmpresa)
);
