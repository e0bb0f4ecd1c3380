#!/usr/bin/env python3
"""Writes the Entity Framework model drabevo_FE.csdl/.ssdl/.msl (embedded in CALLEMEX.DLL) from the
C# code: one function import and store function per wrapper of drabevo_FEEntities, one complex type
per sp*_Result class it returns, and entity types for the sets that the code queries with LINQ.
The build runs it (CALLEMEX.DLL.csproj) with the output folder as its argument."""
import os, re, sys
from xml.sax.saxutils import quoteattr as q

src = os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', 'src')
ENTIDADES = {'tblCompania': 'IdCompania', 'tblCliente': 'IdCliente', 'tblTransporte': 'IdTransporte',
             'tblComprobante': 'IdComprobante', 'tblRecepcionComprobante': 'IdRecepcionComprobante',
             'tblTipoComprobante': 'IdTipoComprobante', 'tblEstadoComprobante': 'IdEstadoComprobante',
             'tblBanners': 'IdBanner', 'tblNotificaciones': 'IdNotificacion'}
IDENTIDAD = {'tblBanners', 'tblNotificaciones'}
# CLR type -> (EDM type, store type, store facets)
TIPOS = {'string': ('String', 'longtext', ''), 'int': ('Int32', 'int', ''), 'long': ('Int64', 'bigint', ''),
         'short': ('Int16', 'smallint', ''), 'bool': ('Boolean', 'bool', ''), 'DateTime': ('DateTime', 'datetime', ''),
         'decimal': ('Decimal', 'decimal', ' Precision="18" Scale="6"'), 'double': ('Double', 'double', '')}

def tipo(t):
    t = t.replace('System.', '')
    m = re.match(r'Nullable<(\w+)>$', t) or re.match(r'(\w+)\?$', t)
    return (m.group(1), True) if m else (t, t == 'string')

textos = {f: open(os.path.join(src, f), encoding='utf-8-sig').read() for f in os.listdir(src) if f.endswith('.cs')}
clases = {}
for texto in textos.values():
    for m in re.finditer(r'\n    public (?:partial )?class (\w+)\s*\{(.*?)\n    \}', texto, re.S):
        props = clases.setdefault(m.group(1), [])
        for p in re.finditer(r'public +([\w.<>?]+) +(\w+) *\{ *get; *set; *\}', m.group(2)):
            props.append((p.group(2),) + tipo(p.group(1)))

funciones = []
for texto in textos.values():
    for m in re.finditer(r'public virtual (ObjectResult<(.+?)>|int) (\w+)\((.*?)\)\s*\{(.*?)ExecuteFunction', texto, re.S):
        params = [(n,) + tipo(t) for n, t in re.findall(r'new ObjectParameter\("(\w+)", typeof\(([\w.]+)\)\)', m.group(5))]
        funciones.append((m.group(3), m.group(2), params))
funciones.sort()
resultados = sorted({r for _, r, _ in funciones if r and r.endswith('_Result')})

def propiedad_csdl(n, t, nulo):
    extra = ' MaxLength="Max"' if t == 'string' else (' Precision="18" Scale="6"' if t == 'decimal' else '')
    return f'<Property Name="{n}" Type="{TIPOS[t][0]}" Nullable="{str(nulo).lower()}"{extra} />'

csdl = ['<?xml version="1.0" encoding="utf-8"?>',
        '<Schema Namespace="drabevo_FEModel" Alias="Self" xmlns="http://schemas.microsoft.com/ado/2009/11/edm">',
        '  <EntityContainer Name="drabevo_FEEntities">']
ssdl = ['<?xml version="1.0" encoding="utf-8"?>',
        '<Schema Namespace="drabevo_FEModel.Store" Provider="MySqlConnector" ProviderManifestToken="MariaDB" Alias="Self" xmlns="http://schemas.microsoft.com/ado/2009/11/edm/ssdl">',
        '  <EntityContainer Name="drabevo_FEModelStoreContainer">']
msl = ['<?xml version="1.0" encoding="utf-8"?>',
       '<Mapping Space="C-S" xmlns="http://schemas.microsoft.com/ado/2009/11/mapping/cs">',
       '  <EntityContainerMapping StorageEntityContainer="drabevo_FEModelStoreContainer" CdmEntityContainer="drabevo_FEEntities">']
for e in sorted(ENTIDADES):
    csdl.append(f'    <EntitySet Name="{e}" EntityType="Self.{e}" />')
    ssdl.append(f'    <EntitySet Name="{e}" EntityType="Self.{e}" Table="{e}" />')
    msl.append(f'    <EntitySetMapping Name="{e}"><EntityTypeMapping TypeName="drabevo_FEModel.{e}"><MappingFragment StoreEntitySet="{e}">'
               + ''.join(f'<ScalarProperty Name="{n}" ColumnName="{n}" />' for n, _, _ in clases[e]) + '</MappingFragment></EntityTypeMapping></EntitySetMapping>')
for nombre, resultado, params in funciones:
    ret = '' if not resultado else f' ReturnType="Collection({TIPOS[tipo(resultado)[0]][0] if not resultado.endswith("_Result") else "drabevo_FEModel." + resultado})"'
    csdl.append(f'    <FunctionImport Name="{nombre}"{ret}>' + ''.join(f'<Parameter Name="{n}" Mode="In" Type="{TIPOS[t][0]}" />' for n, t, _ in params) + '</FunctionImport>')
    msl.append(f'    <FunctionImportMapping FunctionImportName="{nombre}" FunctionName="drabevo_FEModel.Store.{nombre}" />')
csdl.append('  </EntityContainer>')
ssdl.append('  </EntityContainer>')
msl += ['  </EntityContainerMapping>', '</Mapping>']
for e in sorted(ENTIDADES):
    k = ENTIDADES[e]
    csdl.append(f'  <EntityType Name="{e}"><Key><PropertyRef Name="{k}" /></Key>' + ''.join(propiedad_csdl(*p) for p in clases[e]) + '</EntityType>')
    ssdl.append(f'  <EntityType Name="{e}"><Key><PropertyRef Name="{k}" /></Key>' + ''.join(
        f'<Property Name="{n}" Type="{TIPOS[t][1]}"{TIPOS[t][2]} Nullable="{str(nulo).lower()}"'
        + (' StoreGeneratedPattern="Identity"' if n == k and e in IDENTIDAD else '') + ' />' for n, t, nulo in clases[e]) + '</EntityType>')
for r in resultados:
    csdl.append(f'  <ComplexType Name="{r}">' + ''.join(propiedad_csdl(*p) for p in clases[r]) + '</ComplexType>')
for nombre, resultado, params in funciones:
    ssdl.append(f'  <Function Name="{nombre}" IsComposable="false">'
                + ''.join(f'<Parameter Name="{n}" Type="{TIPOS[t][1]}" Mode="In"{TIPOS[t][2]} />' for n, t, _ in params) + '</Function>')
csdl.append('</Schema>')
ssdl.append('</Schema>')
for ext, lineas in (('csdl', csdl), ('ssdl', ssdl), ('msl', msl)):
    with open(os.path.join(sys.argv[1], 'drabevo_FE.' + ext), 'w', encoding='utf-8') as f:
        f.write('\n'.join(lineas) + '\n')
