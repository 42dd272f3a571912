/*
 * Holds one patient record read from the registry and tells listeners whenever a field changes.
 * LoadFromSIP creates a ConsultaSIP and calls Consultar with the requested number. When that
 * returns true, it parses RespuestaSIP into an XPathDocument, hands it to MapearResultado and
 * returns that result. A static map, built once in the type initializer, pairs each public
 * property name with a backslash-delimited node path in the answer. GetTypedValue turns a node's
 * text into bool, Int32, char, DateTime or string. Every property setter compares the new value
 * with its backing field and calls OnChanged only when they differ, which raises PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.XPath;


namespace SIP
{
    public partial class Paciente : INotifyPropertyChanged
    {
        #region Class level variables

        /// <summary>
        /// Maps a property name of this class to the path of its node in the registry answer. Each
        /// path starts and ends with a backslash. The map is shared by all instances and is filled
        /// once, before first use of the class.
        /// </summary>
        private static Dictionary<string, string> _hash;
        /// <summary>
        /// Dictionary.Add throws on a repeated key. A duplicate entry here would make the type
        /// initializer fail, and every later use of Paciente would then throw
        /// TypeInitializationException.
        /// </summary>
        static Paciente()
        {
            // The runtime runs a type initializer at most once per application domain, before the
            // first instance or static member is used, and other threads wait until it finishes,
            // so the Add calls below need no lock. Every public property of the class has a key
            // here with exactly its name, listed in the same order as the properties are declared
            // further down.
            _hash = new Dictionary<string, string>();
            // Keys must match property names exactly, including case, because the dictionary uses
            // the default ordinal comparer.
            _hash.Add("Apellido1", @"\msg_respuesta\usu\iden\ape1\");
            // Paths in one branch share every segment but the last, so ape1, ape2 and nomb are
            // sibling nodes under iden, and only the final segment tells these three keys apart.
            _hash.Add("Apellido2", @"\msg_respuesta\usu\iden\ape2\");
            _hash.Add("Nombre", @"\msg_respuesta\usu\iden\nomb\");

            // NIF, the birth date and Sexo sit directly under iden. The birth place entries below
            // go one level deeper, into pana, lona and prna.
            _hash.Add("NIF", @"\msg_respuesta\usu\iden\nif\");
            _hash.Add("FechaNac", @"\msg_respuesta\usu\iden\fena\");
            _hash.Add("Sexo", @"\msg_respuesta\usu\iden\sexo\");
            // Within pana, codi feeds a code property and nomb a name property. The same codi and
            // nomb pair recurs under lona, prna, prv, area, zona, sea, cau, pai, cen and hos, and
            // in each case the code side is typed Int32 and the name side string.
            _hash.Add("CodPaisNac", @"\msg_respuesta\usu\iden\pana\codi\");
            _hash.Add("PaisNac", @"\msg_respuesta\usu\iden\pana\nomb\");
            _hash.Add("CodLocalidadNac", @"\msg_respuesta\usu\iden\lona\codi\");
            _hash.Add("LocalidadNac", @"\msg_respuesta\usu\iden\lona\nomb\");
            _hash.Add("CodProvinciaNac", @"\msg_respuesta\usu\iden\prna\codi\");
            _hash.Add("ProvinciaNac", @"\msg_respuesta\usu\iden\prna\nomb\");
            // CodigoCIP is the last entry under iden. Its property is a string, so the node text
            // keeps any leading zeros or letters exactly as read.
            _hash.Add("CodigoCIP", @"\msg_respuesta\usu\iden\cip\");
            // From here on the paths fall under the residence address branch. The branches that
            // follow are accreditation, assignment, card, misc and incidents, each grouped under
            // usu.
            _hash.Add("CodProvincia", @"\msg_respuesta\usu\loca\dirRes\prv\codi\");
            _hash.Add("NombreProvincia", @"\msg_respuesta\usu\loca\dirRes\prv\nomb\");
            // Under loc the child nodes carry a loc_ prefix, unlike the plain codi and nomb used
            // by the sibling branches such as prv. Editing these paths by copying a neighbouring
            // entry would therefore give the wrong node names.
            _hash.Add("CodLocalidad", @"\msg_respuesta\usu\loca\dirRes\loc\loc_codi\");
            _hash.Add("NombreLocalidad", @"\msg_respuesta\usu\loca\dirRes\loc\loc_nomb\");
            // CodTipoVia, TipoVia and NombreVia all read children of calcod, which itself sits
            // under cal. The code is an Int32 property while the other two are strings.
            _hash.Add("CodTipoVia", @"\msg_respuesta\usu\loca\dirRes\cal\calcod\codi\");
            _hash.Add("TipoVia", @"\msg_respuesta\usu\loca\dirRes\cal\calcod\tiv\");

            _hash.Add("NombreVia", @"\msg_respuesta\usu\loca\dirRes\cal\calcod\nomb\");
            // The three entries under espe feed Int32 properties. Text with letters in these
            // nodes, such as "1A", cannot convert with Convert.ToInt32 and throws FormatException.
            _hash.Add("NumPatio", @"\msg_respuesta\usu\loca\dirRes\espe\nume\");
            _hash.Add("NumPiso", @"\msg_respuesta\usu\loca\dirRes\espe\piso\");
            _hash.Add("NumPuerta", @"\msg_respuesta\usu\loca\dirRes\espe\prta\");
            // copo sits directly under dirRes rather than in a child branch. Because CodPostal is
            // an Int32, text such as "03001" converts to 3001 and its leading zero is gone.
            _hash.Add("CodPostal", @"\msg_respuesta\usu\loca\dirRes\copo\");
            _hash.Add("CodArea", @"\msg_respuesta\usu\loca\dirRes\area\codi\");
            _hash.Add("NombreArea", @"\msg_respuesta\usu\loca\dirRes\area\nomb\");
            _hash.Add("CodPoblacion", @"\msg_respuesta\usu\loca\dirRes\zona\codi\");
            _hash.Add("NombrePoblacion", @"\msg_respuesta\usu\loca\dirRes\zona\nomb\");
            // arevisar is the last entry under dirRes. The tele and correo entries that follow
            // belong to loca itself, outside dirRes.
            _hash.Add("Revisar", @"\msg_respuesta\usu\loca\dirRes\arevisar\");
            _hash.Add("Telefono", @"\msg_respuesta\usu\loca\tele\");
            _hash.Add("RecibeCorreo", @"\msg_respuesta\usu\loca\correo\");
            // The acre branch starts here and runs through the two pai entries. Each of its
            // sub-branches (mod, ras, sea, cau, pai) groups related nodes, with facr as a single
            // leaf in between.
            _hash.Add("NumSS", @"\msg_respuesta\usu\acre\nuss\");
            _hash.Add("EsTitular", @"\msg_respuesta\usu\acre\tibe\");
            // Modalidad reads mod\fincod, while the Mod-prefixed keys that follow read other
            // children of the same mod node.
            _hash.Add("Modalidad", @"\msg_respuesta\usu\acre\mod\fincod\");

            _hash.Add("ModEntidad", @"\msg_respuesta\usu\acre\mod\codi\");
            _hash.Add("ModCodigo", @"\msg_respuesta\usu\acre\mod\codi\");
            _hash.Add("ModDesc", @"\msg_respuesta\usu\acre\mod\desc\");
            // The nine keys from ModDEFA to ModCOES all map to bool properties. GetTypedValue
            // turns text into true only for S or s, so any other text in these nodes becomes
            // false.
            _hash.Add("ModDEFA", @"\msg_respuesta\usu\acre\mod\defa\");
            _hash.Add("ModFGRA", @"\msg_respuesta\usu\acre\mod\fgra\");
            _hash.Add("ModASPR", @"\msg_respuesta\usu\acre\mod\aspr\");
            _hash.Add("ModASES", @"\msg_respuesta\usu\acre\mod\ases\");
            _hash.Add("ModASHO", @"\msg_respuesta\usu\acre\mod\asho\");
            _hash.Add("ModASUR", @"\msg_respuesta\usu\acre\mod\asur\");
            // The key ModFPR reads the node fapr. A key and the last segment of its path need not
            // share a spelling, so check the path itself when tracing a value.
            _hash.Add("ModFPR", @"\msg_respuesta\usu\acre\mod\fapr\");
            _hash.Add("ModFAES", @"\msg_respuesta\usu\acre\mod\faes\");
            _hash.Add("ModCOES", @"\msg_respuesta\usu\acre\mod\coes\");
            // ModAviso is a string and ModGrado an Int32, although both are children of mod like
            // the bool flags above.
            _hash.Add("ModAviso", @"\msg_respuesta\usu\acre\mod\aviso\");
            _hash.Add("ModGrado", @"\msg_respuesta\usu\acre\mod\grado\");
            // Under ras, regi and situ feed Int32 properties while desc feeds a string.
            _hash.Add("CodRegimenRAS", @"\msg_respuesta\usu\acre\ras\regi\");
            _hash.Add("SituacionRAS", @"\msg_respuesta\usu\acre\ras\situ\");
            _hash.Add("DescripcionRAS", @"\msg_respuesta\usu\acre\ras\desc\");
            // facr sits directly under acre, outside any sub-branch, and its property is a
            // DateTime.
            _hash.Add("FechaAcreditacion", @"\msg_respuesta\usu\acre\facr\");
            _hash.Add("CodEmpadronamiento", @"\msg_respuesta\usu\acre\sea\codi\");
            _hash.Add("SituacionEmpadronamiento", @"\msg_respuesta\usu\acre\sea\nomb\");
            _hash.Add("CodComunidad", @"\msg_respuesta\usu\acre\cau\codi\");
            _hash.Add("NombreComunidad", @"\msg_respuesta\usu\acre\cau\nomb\");
            _hash.Add("CodPais", @"\msg_respuesta\usu\acre\pai\codi\");
            _hash.Add("NombrePais", @"\msg_respuesta\usu\acre\pai\nomb\");
            // The asig branch starts here. Its cen and hos children follow the codi and nomb
            // pattern, while clm, ccm, fasg and clmo are leaf nodes directly under asig.
            _hash.Add("CodCentro", @"\msg_respuesta\usu\asig\cen\codi\");
            _hash.Add("NombreCentro", @"\msg_respuesta\usu\asig\cen\nomb\");
            _hash.Add("ClaveMedica", @"\msg_respuesta\usu\asig\clm\");

            _hash.Add("MotivoCambio", @"\msg_respuesta\usu\asig\ccm\");
            _hash.Add("FechaAsignacion", @"\msg_respuesta\usu\asig\fasg\");
            // NifMedico, NombreCompletoMedico, CodMedico and DescMedico read four children of pro.
            // Only CodMedico is an Int32; the other three are strings.
            _hash.Add("NifMedico", @"\msg_respuesta\usu\asig\pro\nif\");
            _hash.Add("NombreCompletoMedico", @"\msg_respuesta\usu\asig\pro\noap\");
            _hash.Add("CodMedico", @"\msg_respuesta\usu\asig\pro\codi\");
            _hash.Add("DescMedico", @"\msg_respuesta\usu\asig\pro\desc\");
            // clmo feeds ClaveMod, which is a bool. The similarly named clm above feeds
            // ClaveMedica, which is an Int32.
            _hash.Add("ClaveMod", @"\msg_respuesta\usu\asig\clmo\");
            _hash.Add("CodHospital", @"\msg_respuesta\usu\asig\hos\codi\");
            _hash.Add("NombreHospital", @"\msg_respuesta\usu\asig\hos\nomb\");
            // The tarj branch groups the sit and tta nodes with the leaf femi. CodSituacion stays
            // a string, while CodTarjeta from tta is a char.
            _hash.Add("CodSituacion", @"\msg_respuesta\usu\tarj\sit\codi\");
            _hash.Add("DescrSituacion", @"\msg_respuesta\usu\tarj\sit\desc\");

            _hash.Add("FechaSituacion", @"\msg_respuesta\usu\tarj\sit\fsit\");
            _hash.Add("CodTarjeta", @"\msg_respuesta\usu\tarj\tta\codi\");
            _hash.Add("DescTarjeta", @"\msg_respuesta\usu\tarj\tta\desc\");
            _hash.Add("FechaEmision", @"\msg_respuesta\usu\tarj\femi\");
            // The misc branch holds UsuarioSIP as an Int32 plus two DateTime entries, feal and
            // fact.
            _hash.Add("UsuarioSIP", @"\msg_respuesta\usu\misc\usi\");
            _hash.Add("FechaAltaSIP", @"\msg_respuesta\usu\misc\feal\");
            _hash.Add("FechaUltimaActualizacion", @"\msg_respuesta\usu\misc\fact\");
            // The inci branch closes the map. Both of its entries feed bool properties.
            _hash.Add("ExisteIncidenciaMedia", @"\msg_respuesta\usu\inci\medias\");
            _hash.Add("ExisteIncidenciaLeve", @"\msg_respuesta\usu\inci\leves\");
        }

        #endregion

        #region Enum types declaration
        #endregion

        #region Public properties

        public string Apellido1
        {
            get { return _apellido1; }
            set 
            {
                // The equality check keeps a repeated assignment from raising PropertyChanged. For
                // strings the comparison is ordinal and by value, and null equals only null.
                if (_apellido1 == value)
                    return;
                _apellido1 = value;
                // OnChanged runs only after the field is written. A handler that reads Apellido1
                // therefore sees the new value, and an exception thrown by a handler leaves the
                // new value stored.
                OnChanged("Apellido1");
            }
        }

        /// <summary>
        /// On a new instance the field is null. Assigning an empty string still raises
        /// PropertyChanged, because "" is not equal to null.
        /// </summary>
        public string Apellido2
        {
            get { return _apellido2; }
            set
            {
                if (_apellido2 == value)
                    return;
                _apellido2 = value;
                OnChanged("Apellido2");
            }
        }

        /// <summary>
        /// No trimming or validation is done, so "A " and "A" count as different values and each is
        /// stored exactly as given.
        /// </summary>
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                if (_nombre == value)
                    return;
                _nombre = value;
                OnChanged("Nombre");
            }
        }

       /// <summary>
       /// Any text is accepted, including null. The setter checks only whether the value equals the
       /// current one.
       /// </summary>
       public string NIF
        {
            get { return _nif; }
            set
            {
                if (_nif == value)
                    return;
                _nif = value;
                OnChanged("NIF");
            }
        }

        /// <summary>
        /// A new instance holds DateTime.MinValue here. Assigning MinValue raises no notice, while
        /// any other date does.
        /// </summary>
        public DateTime FechaNac
        {
            get { return _fechaNac; }
            set
            {
                // DateTime equality compares ticks only, so the same instant with a different Kind
                // counts as unchanged and raises no notice.
                if (_fechaNac == value)
                    return;
                _fechaNac = value;
                OnChanged("FechaNac");
            }
        }

        /// <summary>
        /// Stored as free text; nothing in the setter limits it to particular letters or lengths.
        /// </summary>
        public string Sexo
        {
            get { return _sexo; }
            set
            {
                if (_sexo == value)
                    return;
                _sexo = value;
                OnChanged("Sexo");
            }
        }

        /// <summary>
        /// The field starts at 0, so assigning 0 to a new instance raises no notice, and the first
        /// non-zero value does.
        /// </summary>
        public Int32 CodPaisNac
        {
            get { return _codPaisNac; }
            set
            {
                if (_codPaisNac == value)
                    return;
                _codPaisNac = value;
                OnChanged("CodPaisNac");
            }
        }

        /// <summary>
        /// Stored independently of CodPaisNac. Setting either one neither updates nor checks the
        /// other.
        /// </summary>
        public string PaisNac
        {
            get { return _paisNac; }
            set
            {
                if (_paisNac == value)
                    return;
                _paisNac = value;
                OnChanged("PaisNac");
            }
        }

        /// <summary>
        /// Negative values are accepted, since the setter checks only equality. For example,
        /// Convert.ToInt32 of "-7" gives -7 and it would be stored as is.
        /// </summary>
        public Int32 CodLocalidadNac
        {
            get { return _codLocalidadNac; }
            set
            {
                if (_codLocalidadNac == value)
                    return;
                _codLocalidadNac = value;
                OnChanged("CodLocalidadNac");
            }
        }

        public string LocalidadNac
        {
            get { return _localidadNac; }
            set
            {
                if (_localidadNac == value)
                    return;
                _localidadNac = value;
                OnChanged("LocalidadNac");
            }
        }

        /// <summary>
        /// Kept apart from ProvinciaNac; a code and a name that disagree are both stored without
        /// complaint.
        /// </summary>
        public Int32 CodProvinciaNac
        {
            get { return _codProvinciaNac; }
            set
            {
                if (_codProvinciaNac == value)
                    return;
                _codProvinciaNac = value;
                OnChanged("CodProvinciaNac");
            }
        }

        public string ProvinciaNac
        {
            get { return _provinciaNac; }
            set
            {
                if (_provinciaNac == value)
                    return;
                _provinciaNac = value;
                OnChanged("ProvinciaNac");
            }
        }

        /// <summary>
        /// A string, unlike most code properties here. Comparing it with an Int32 code needs an
        /// explicit conversion by the caller.
        /// </summary>
        public string CodigoCIP
        {
            get { return _codigoCIP; }
            set
            {
                if (_codigoCIP == value)
                    return;
                _codigoCIP = value;
                OnChanged("CodigoCIP");
            }
        }

        /// <summary>
        /// Distinct from CodProvinciaNac. This one pairs with the prv node under dirRes, the other
        /// with prna under iden.
        /// </summary>
        public Int32 CodProvincia
        {
            get { return _codProvincia; }
            set
            {
                if (_codProvincia == value)
                    return;
                _codProvincia = value;
                OnChanged("CodProvincia");
            }
        }

        public string NombreProvincia
        {
            get { return _nombreProvincia; }
            set
            {
                if (_nombreProvincia == value)
                    return;
                _nombreProvincia = value;
                OnChanged("NombreProvincia");
            }
        }

        /// <summary>
        /// The getter and setter use the field _codlocalidad, spelled with a lowercase l, but the
        /// notice still carries the name "CodLocalidad".
        /// </summary>
        public Int32 CodLocalidad
        {
            get { return _codlocalidad; }
            set
            {
                if (_codlocalidad == value)
                    return;
                _codlocalidad = value;
                OnChanged("CodLocalidad");
            }
        }
        
        public string NombreLocalidad
        {
            get { return _nombreLocalidad; }
            set
            {
                if (_nombreLocalidad == value)
                    return;
                _nombreLocalidad = value;
                OnChanged("NombreLocalidad");
            }
        }

        /// <summary>
        /// An Int32 code that sits beside the two string properties TipoVia and NombreVia from the
        /// same calcod node.
        /// </summary>
        public Int32 CodTipoVia
        {
            get { return _codTipoVia; }
            set
            {
                if (_codTipoVia == value)
                    return;
                _codTipoVia = value;
                OnChanged("CodTipoVia");
            }
        }

        public string TipoVia
        {
            get { return _tipoVia; }
            set
            {
                if (_tipoVia == value)
                    return;
                _tipoVia = value;
                OnChanged("TipoVia");
            }
        }

        public string NombreVia
        {
            get { return _nombreVia; }
            set
            {
                if (_nombreVia == value)
                    return;
                _nombreVia = value;
                OnChanged("NombreVia");
            }
        }
        /// <summary>
        /// Holds 0 both on a new instance and after Convert.ToInt32(null). The value 0 alone cannot
        /// show whether the node had any text.
        /// </summary>
        public Int32 NumPatio
        {
            get { return _numPatio; }
            set
            {
                if (_numPatio == value)
                    return;
                _numPatio = value;
                OnChanged("NumPatio");
            }
        }

        public Int32 NumPiso
        {
            get { return _numPiso; }
            set
            {
                if (_numPiso == value)
                    return;
                _numPiso = value;
                OnChanged("NumPiso");
            }
        }
        
        public Int32 NumPuerta
        {
            get { return _numPuerta; }
            set
            {
                if (_numPuerta == value)
                    return;
                _numPuerta = value;
                OnChanged("NumPuerta");
            }
        }        
        /// <summary>
        /// Stored as Int32, so codes with a leading zero lose it. For example, "03001" is held as
        /// 3001, and formatting it back needs explicit padding.
        /// </summary>
        public Int32 CodPostal
        {
            get { return _codPostal; }
            set
            {
                if (_codPostal == value)
                    return;
                _codPostal = value;
                OnChanged("CodPostal");
            }
        }

        /// <summary>
        /// Like the other Int32 codes, values outside -2147483648 to 2147483647 cannot be converted
        /// into this property.
        /// </summary>
        public Int32 CodArea
        {
            get { return _codArea; }
            set
            {
                if (_codArea == value)
                    return;
                _codArea = value;
                OnChanged("CodArea");
            }
        }

        public string NombreArea
        {
            get { return _nombreArea; }
            set
            {
                if (_nombreArea == value)
                    return;
                _nombreArea = value;
                OnChanged("NombreArea");
            }
        }

        public Int32 CodPoblacion
        {
            get { return _codPoblacion; }
            set
            {
                if (_codPoblacion == value)
                    return;
                _codPoblacion = value;
                OnChanged("CodPoblacion");
            }
        }

        public string NombrePoblacion
        {
            get { return _nombrePoblacion; }
            set
            {
                if (_nombrePoblacion == value)
                    return;
                _nombrePoblacion = value;
                OnChanged("NombrePoblacion");
            }
        }

        /// <summary>
        /// Loaded from the registry as true only for "S" or "s". Any other value is false.
        /// </summary>
        public bool Revisar
        {
            get { return _revisar; }
            set
            {
                if (_revisar == value)
                    return;
                _revisar = value;
                OnChanged("Revisar");
            }
        }

        /// <summary>
        /// Int32 holds at most 2147483647. Digit strings above that, or with a sign and spaces
        /// inside, such as "+34 600", cannot be converted.
        /// </summary>
        public Int32 Telefono
        {
            get { return _telefono; }
            set
            {
                if (_telefono == value)
                    return;
                _telefono = value;
                OnChanged("Telefono");
            }
        }

        /// <summary>
        /// Starts false, so a first assignment of false raises no notice; only a change to true
        /// does.
        /// </summary>
        public bool RecibeCorreo
        {
            get { return _recibeCorreo; }
            set
            {
                if (_recibeCorreo == value)
                    return;
                _recibeCorreo = value;
                OnChanged("RecibeCorreo");
            }
        }

        /// <summary>
        /// A string, so leading zeros and digit counts beyond the Int32 range are kept intact.
        /// </summary>
        public string NumSS
        {
            get { return _numSS; }
            set
            {
                if (_numSS == value)
                    return;
                _numSS = value;
                OnChanged("NumSS");
            }
        }

        /// <summary>
        /// Like the other bool properties, it can only be true or false. A missing node and text
        /// other than S look the same once stored.
        /// </summary>
        public bool EsTitular
        {
            get { return _esTitular; }
            set
            {
                if (_esTitular == value)
                    return;
                _esTitular = value;
                OnChanged("EsTitular");
            }
        }

        /// <summary>
        /// Read from mod\fincod and stored as text, separate from the ModCodigo number.
        /// </summary>
        public string Modalidad
        {
            get { return _modalidad; }
            set
            {
                if (_modalidad == value)
                    return;
                _modalidad = value;
                OnChanged("Modalidad");
            }
        }

        /// <summary>
        /// A string, while ModCodigo below is an Int32. The two are stored and notified separately.
        /// </summary>
        public string ModEntidad
        {
            get { return _modEntidad; }
            set
            {
                if (_modEntidad == value)
                    return;
                _modEntidad = value;
                OnChanged("ModEntidad");
            }
        }

        public Int32 ModCodigo
        {
            get { return _modCodigo; }
            set
            {
                if (_modCodigo == value)
                    return;
                _modCodigo = value;
                OnChanged("ModCodigo");
            }
        }

        public string ModDesc
        {
            get { return _modDesc; }
            set
            {
                if (_modDesc == value)
                    return;
                _modDesc = value;
                OnChanged("ModDesc");
            }
        }

        /// <summary>
        /// This and the eight bool properties after it each raise their own notice. Setting several
        /// flags fires one PropertyChanged per changed flag, in the order they are set.
        /// </summary>
        public bool ModDEFA
        {
            get { return _modDEFA; }
            set
            {
                if (_modDEFA == value)
                    return;
                _modDEFA = value;
                OnChanged("ModDEFA");
            }
        }

        public bool ModFGRA
        {
            get { return _modFGRA; }
            set
            {
                if (_modFGRA == value)
                    return;
                _modFGRA = value;
                OnChanged("ModFGRA");
            }
        }

        public bool ModASPR
        {
            get { return _modASPR; }
            set
            {
                if (_modASPR == value)
                    return;
                _modASPR = value;
                OnChanged("ModASPR");
            }
        }

        public bool ModASES
        {
            get { return _modASES; }
            set
            {
                if (_modASES == value)
                    return;
                _modASES = value;
                OnChanged("ModASES");
            }
        }

        public bool ModASHO
        {
            get { return _modASHO; }
            set
            {
                if (_modASHO == value)
                    return;
                _modASHO = value;
                OnChanged("ModASHO");
            }
        }

        public bool ModASUR
        {
            get { return _modASUR; }
            set
            {
                if (_modASUR == value)
                    return;
                _modASUR = value;
                OnChanged("ModASUR");
            }
        }

        /// <summary>
        /// Listeners filtering by name must use "ModFPR", which is the string passed to OnChanged.
        /// </summary>
        public bool ModFPR
        {
            get { return _modFPR; }
            set
            {
                if (_modFPR == value)
                    return;
                _modFPR = value;
                OnChanged("ModFPR");
            }
        }

        public bool ModFAES
        {
            get { return _modFAES; }
            set
            {
                if (_modFAES == value)
                    return;
                _modFAES = value;
                OnChanged("ModFAES");
            }
        }

        public bool ModCOES
        {
            get { return _modCOES; }
            set
            {
                if (_modCOES == value)
                    return;
                _modCOES = value;
                OnChanged("ModCOES");
            }
        }
       
        public string ModAviso
        {
            get { return _modAviso; }
            set
            {
                if (_modAviso == value)
                    return;
                _modAviso = value;
                OnChanged("ModAviso");
            }
        }

        /// <summary>
        /// An Int32, so text such as "2.5" in its node cannot be converted and throws
        /// FormatException.
        /// </summary>
        public Int32 ModGrado
        {
            get { return _modGrado; }
            set
            {
                if (_modGrado == value)
                    return;
                _modGrado = value;
                OnChanged("ModGrado");
            }
        }

        /// <summary>
        /// Backed by _codregimenRAS, spelled with a lowercase r; the notice name is
        /// "CodRegimenRAS".
        /// </summary>
        public Int32 CodRegimenRAS
        {
            get { return _codregimenRAS; }
            set
            {
                if (_codregimenRAS == value)
                    return;
                _codregimenRAS = value;
                OnChanged("CodRegimenRAS");
            }
        }

        public Int32 SituacionRAS
        {
            get { return _situacionRAS; }
            set
            {
                if (_situacionRAS == value)
                    return;
                _situacionRAS = value;
                OnChanged("SituacionRAS");
            }
        }
        
        public string DescripcionRAS
        {
            get { return _descripcionRAS; }
            set
            {
                if (_descripcionRAS == value)
                    return;
                _descripcionRAS = value;
                OnChanged("DescripcionRAS");
            }
        }

        /// <summary>
        /// Moving from a real date back to DateTime.MinValue raises a notice, since the two values
        /// differ.
        /// </summary>
        public DateTime FechaAcreditacion
        {
            get { return _fechaAcreditacion; }
            set
            {
                if (_fechaAcreditacion == value)
                    return;
                _fechaAcreditacion = value;
                OnChanged("FechaAcreditacion");
            }
        }

        /// <summary>
        /// Stored apart from SituacionEmpadronamiento, which is a string even though its node is
        /// nomb.
        /// </summary>
        public Int32 CodEmpadronamiento
        {
            get { return _codEmpadronamiento; }
            set
            {
                if (_codEmpadronamiento == value)
                    return;
                _codEmpadronamiento = value;
                OnChanged("CodEmpadronamiento");
            }
        }

        public string SituacionEmpadronamiento
        {
            get { return _situacionEmpadronamiento; }
            set
            {
                if (_situacionEmpadronamiento == value)
                    return;
                _situacionEmpadronamiento = value;
                OnChanged("SituacionEmpadronamiento");
            }
        }

        public Int32 CodComunidad
        {
            get { return _codComunidad; }
            set
            {
                if (_codComunidad == value)
                    return;
                _codComunidad = value;
                OnChanged("CodComunidad");
            }
        }

        public string NombreComunidad
        {
            get { return _nombreComunidad; }
            set
            {
                if (_nombreComunidad == value)
                    return;
                _nombreComunidad = value;
                OnChanged("NombreComunidad");
            }
        }

        public Int32 CodPais
        {
            get { return _codPais; }
            set
            {
                if (_codPais == value)
                    return;
                _codPais = value;
                OnChanged("CodPais");
            }
        }

        public string NombrePais
        {
            get { return _nombrePais; }
            set
            {
                if (_nombrePais == value)
                    return;
                _nombrePais = value;
                OnChanged("NombrePais");
            }
        }

        public Int32 CodCentro
        {
            get { return _codCentro; }
            set
            {
                if (_codCentro == value)
                    return;
                _codCentro = value;
                OnChanged("CodCentro");
            }
        }

        public string NombreCentro
        {
            get { return _nombreCentro; }
            set
            {
                if (_nombreCentro == value)
                    return;
                _nombreCentro = value;
                OnChanged("NombreCentro");
            }
        }

        /// <summary>
        /// An Int32, while the nearby ClaveMod is a bool. Assigning one never affects the other.
        /// </summary>
        public Int32 ClaveMedica
        {
            get { return _claveMedica; }
            set
            {
                if (_claveMedica == value)
                    return;
                _claveMedica = value;
                OnChanged("ClaveMedica");
            }
        }

        public string MotivoCambio
        {
            get { return _motivoCambio; }
            set
            {
                if (_motivoCambio == value)
                    return;
                _motivoCambio = value;
                OnChanged("MotivoCambio");
            }
        }

        /// <summary>
        /// On a new instance this holds MinValue, and an unparsed date stored through GetTypedValue
        /// also ends up as MinValue.
        /// </summary>
        public DateTime FechaAsignacion
        {
            get { return _fechaAsignacion; }
            set
            {
                if (_fechaAsignacion == value)
                    return;
                _fechaAsignacion = value;
                OnChanged("FechaAsignacion");
            }
        }

        public string NifMedico
        {
            get { return _nifMedico; }
            set
            {
                if (_nifMedico == value)
                    return;
                _nifMedico = value;
                OnChanged("NifMedico");
            }
        }

        public string NombreCompletoMedico
        {
            get { return _nombreCompletoMedico; }
            set
            {
                if (_nombreCompletoMedico == value)
                    return;
                _nombreCompletoMedico = value;
                OnChanged("NombreCompletoMedico");
            }
        }

        public Int32 CodMedico
        {
            get { return _codMedico; }
            set
            {
                if (_codMedico == value)
                    return;
                _codMedico = value;
                OnChanged("CodMedico");
            }
        }

        public string DescMedico
        {
            get { return _descMedico; }
            set
            {
                if (_descMedico == value)
                    return;
                _descMedico = value;
                OnChanged("DescMedico");
            }
        }

        /// <summary>
        /// Starts false. Setting false on a new instance raises no notice.
        /// </summary>
        public bool ClaveMod
        {
            get { return _claveMod; }
            set
            {
                if (_claveMod == value)
                    return;
                _claveMod = value;
                OnChanged("ClaveMod");
            }
        }

        public Int32 CodHospital
        {
            get { return _codHospital; }
            set
            {
                if (_codHospital == value)
                    return;
                _codHospital = value;
                OnChanged("CodHospital");
            }
        }

        public string NombreHospital
        {
            get { return _nombreHospital; }
            set
            {
                if (_nombreHospital == value)
                    return;
                _nombreHospital = value;
                OnChanged("NombreHospital");
            }
        }
       
        /// <summary>
        /// A string, unlike most Cod properties. "01" and "1" are different values here, so
        /// assigning one after the other raises a notice.
        /// </summary>
        public string CodSituacion
        {
            get { return _codSituacion; }
            set
            {
                if (_codSituacion == value)
                    return;
                _codSituacion = value;
                OnChanged("CodSituacion");
            }
        }

        /// <summary>
        /// Backed by _descSituacion; the notice name "DescrSituacion" follows the property, not the
        /// field.
        /// </summary>
        public string DescrSituacion
        {
            get { return _descSituacion; }
            set
            {
                if (_descSituacion == value)
                    return;
                _descSituacion = value;
                OnChanged("DescrSituacion");
            }
        }

        public DateTime FechaSituacion
        {
            get { return _fechaSituacion; }
            set
            {
                if (_fechaSituacion == value)
                    return;
                _fechaSituacion = value;
                OnChanged("FechaSituacion");
            }
        }

        /// <summary>
        /// Holds a single character. Loading it from text keeps only the first character.
        /// </summary>
        public char CodTarjeta
        {
            get { return _codTarjeta; }
            set
            {
                if (_codTarjeta == value)
                    return;
                _codTarjeta = value;
                OnChanged("CodTarjeta");
            }
        }

        public string DescTarjeta
        {
            get { return _descTarjeta; }
            set
            {
                if (_descTarjeta == value)
                    return;
                _descTarjeta = value;
                OnChanged("DescTarjeta");
            }
        }
        
        public DateTime FechaEmision
        {
            get { return _fechaEmision; }
            set
            {
                if (_fechaEmision == value)
                    return;
                _fechaEmision = value;
                OnChanged("FechaEmision");
            }
        }

        /// <summary>
        /// An Int32, so its node text must be a whole number within the Int32 range.
        /// </summary>
        public Int32 UsuarioSIP
        {
            get { return _usuarioSIP; }
            set
            {
                if (_usuarioSIP == value)
                    return;
                _usuarioSIP = value;
                OnChanged("UsuarioSIP");
            }
        }

        public DateTime FechaAltaSIP
        {
            get { return _fechaAltaSIP; }
            set
            {
                if (_fechaAltaSIP == value)
                    return;
                _fechaAltaSIP = value;
                OnChanged("FechaAltaSIP");
            }
        }

        /// <summary>
        /// Compared by ticks like the other dates. Reassigning the same instant with a different
        /// Kind raises nothing.
        /// </summary>
        public DateTime FechaUltimaActualizacion
        {
            get { return _fechaUltimaActualizacion; }
            set
            {
                if (_fechaUltimaActualizacion == value)
                    return;
                _fechaUltimaActualizacion = value;
                OnChanged("FechaUltimaActualizacion");
            }
        }

        public bool ExisteIncidenciaMedia
        {
            get { return _existeIncidenciaMedia; }
            set
            {
                if (_existeIncidenciaMedia == value)
                    return;
                _existeIncidenciaMedia = value;
                OnChanged("ExisteIncidenciaMedia");
            }
        }

        /// <summary>
        /// The last property in the class. Like ExisteIncidenciaMedia, it is true only when set to
        /// true.
        /// </summary>
        public bool ExisteIncidenciaLeve
        {
            get { return _existeIncidenciaLeve; }
            set
            {
                if (_existeIncidenciaLeve == value)
                    return;
                _existeIncidenciaLeve = value;
                OnChanged("ExisteIncidenciaLeve");
            }
        }
        #endregion

        #region Class private variables and objects
        /// <summary>
        /// Fields hold the type defaults until a load or setter changes them: null for strings, 0
        /// for Int32, false for bool, DateTime.MinValue for dates and '\0' for char. A registry
        /// date that fails to parse is also stored as MinValue, so MinValue cannot tell "never
        /// loaded" apart from "unparseable".
        /// </summary>
        private string _apellido1;
        private string _apellido2;
        private string _nombre;
        private string _nif;
        private DateTime _fechaNac;
        private string _sexo;
        private Int32 _codPaisNac;
        private string _paisNac;
        private Int32 _codLocalidadNac;
        private string _localidadNac;
        private Int32 _codProvinciaNac;
        private string _provinciaNac;
        private string _codigoCIP;
        private Int32 _codProvincia;
        private string _nombreProvincia;
        private Int32 _codlocalidad;
        private string _nombreLocalidad;
        private Int32 _codTipoVia;
        private string _tipoVia;
        private string _nombreVia;
        private Int32 _numPatio;
        private Int32 _numPiso;
        private Int32 _numPuerta;
        private Int32 _codPostal;
        private Int32 _codArea;
        private string _nombreArea;
        private Int32 _codPoblacion;
        private string _nombrePoblacion;
        private bool _revisar;
        private Int32 _telefono;
        private bool _recibeCorreo;
        private string _numSS;
        private bool _esTitular;
        private string _modalidad;
        private string _modEntidad;
        private Int32 _modCodigo;
        private string _modDesc;
        private bool _modDEFA;
        private bool _modFGRA;
        private bool _modASPR;
        private bool _modASES;
        private bool _modASHO;
        private bool _modASUR;
        private bool _modFPR;
        private bool _modFAES;
        private bool _modCOES;
        private string _modAviso;
        private Int32 _modGrado;
        private Int32 _codregimenRAS;
        private Int32 _situacionRAS;
        private string _descripcionRAS;
        private DateTime _fechaAcreditacion;
        private Int32 _codEmpadronamiento;
        private string _situacionEmpadronamiento;
        private Int32 _codComunidad;
        private string _nombreComunidad;
        private Int32 _codPais;
        private string _nombrePais;
        private Int32 _codCentro;
        private string _nombreCentro;
        private Int32 _claveMedica;
        private string _motivoCambio;
        private DateTime _fechaAsignacion;
        private string _nifMedico;
        private string _nombreCompletoMedico;
        private Int32 _codMedico;
        private string _descMedico;
        private bool _claveMod;
        private Int32 _codHospital;
        private string _nombreHospital;
        private string _codSituacion;
        private string _descSituacion;
        private DateTime _fechaSituacion;
        private char _codTarjeta;
        private string _descTarjeta;
        private DateTime _fechaEmision;
        private Int32 _usuarioSIP;
        private DateTime _fechaAltaSIP;
        private DateTime _fechaUltimaActualizacion;
        private bool _existeIncidenciaMedia;
        private bool _existeIncidenciaLeve;



        #endregion

        #region Class constructor

        /// <summary>
        /// Creates an empty record with no registry call. LoadFromSIP must be called to fill it.
        /// </summary>
        public Paciente()
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Asks the registry for the record under numsip and fills this instance from the answer.
        /// It returns false when the query reports no answer, and otherwise returns the mapping
        /// result. Any exception from the query, from parsing the answer or from mapping reaches
        /// the caller as an ApplicationException, with the cause kept as InnerException.
        /// </summary>
        public bool LoadFromSIP(string numsip)
        {
            // Starts false so that the method returns false when Consultar reports no answer,
            // without touching any property.
            bool retorno = false;
            XPathDocument xpDoc;
            // A new ConsultaSIP is made on every call. Its RespuestaSIP is read only after
            // Consultar has returned true.
            ConsultaSIP consulta = new ConsultaSIP();
            

            // The ConsultaSIP constructor above is outside this try, so an exception from it
            // reaches the caller unwrapped. Every failure inside the try carries the same message,
            // so only InnerException tells a query failure from a parse or mapping failure.
            try
            {
                // The answer is parsed only when Consultar returns true. A false result leaves
                // every property as it was and makes the method return false.
                if (consulta.Consultar(numsip))
                {
                    // The whole answer is loaded into a read-only XPathDocument. Malformed XML
                    // throws here and is wrapped by the catch below.
                    xpDoc = new XPathDocument(new System.IO.StringReader(consulta.RespuestaSIP));
                    // MapearResultado receives the parsed document. When Consultar returned true,
                    // its result is exactly what the caller gets.
                    retorno = MapearResultado(xpDoc);
	                    
                }
            }
            catch (Exception e)
            {
                // Wrapping keeps the original exception in InnerException. Callers that catch
                // specific types such as XmlException or FormatException must look there.
                throw new ApplicationException("Error al conectar al SIP", e);
            }

            // Reached with false when Consultar returned false, or with the mapping result
            // otherwise. The catch always throws, so it never falls through to here.
            return retorno;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Turns the text of one answer node into the type of the target property. Empty or null
        /// text is not handled the same way for every type, so each branch below notes its own
        /// rule.
        /// </summary>
        private Object GetTypedValue(Type tipoPropiedad, string sValor) 
        {
            // Holds the result boxed as Object. No branch trims the text, yet they treat spaces
            // differently: " S" gives false for bool, " 42 " gives 42 for Int32 because
            // Convert.ToInt32 accepts leading and trailing white space, and " A" gives ' ' for
            // char.
            Object retorno;
            // Receives the parsed date from TryParse and is used only in the DateTime branch.
            DateTime dt;

            // The checks compare Type objects for exact equality. Nullable<bool>, Int64 or an enum
            // type matches none of them and falls to the final branch; for example, typeof(bool?)
            // == typeof(bool) is false. For Int32 text, "+5" gives 5 and "1.5" throws
            // FormatException.
            if (tipoPropiedad == typeof(bool))
            {
                // Only "S" counts as true, in either case. Any other text, including an empty
                // string, gives false. Null text throws NullReferenceException at ToUpper.
                if (sValor.ToUpper() == "S")
                    retorno = true;
                else
                    retorno = false;
            }

            else if (tipoPropiedad == typeof(Int32))
            {
                // Null gives 0, but an empty string throws FormatException. Text outside the Int32
                // range, for example "3000000000", throws OverflowException.
                retorno = Convert.ToInt32(sValor);
            }

            else if (tipoPropiedad == typeof(char))
            {
                // Only the first character is kept, so "AB" gives 'A'. An empty string throws
                // IndexOutOfRangeException.
                retorno = sValor.ToCharArray()[0];
            }

            else if (tipoPropiedad == typeof(DateTime))
            {
                // Parsing uses the current culture, so a value like "01/02/2000" can become
                // January 2 or February 1 depending on the machine. Text that cannot be parsed
                // becomes DateTime.MinValue instead of throwing.
                if (DateTime.TryParse(sValor, out dt))
                    retorno = dt;
                else
                retorno = DateTime.MinValue;
            }

            else if (tipoPropiedad == typeof(string))
            {
                // The text comes back unchanged: null stays null and surrounding spaces are kept.
                retorno = sValor;
            }

            else
            {
                // Types without a branch of their own get the raw text. Assigning that text to a
                // property of another type fails wherever the value is assigned.
                retorno = sValor;
            }
            
            // Exactly one branch assigns retorno, so it is always set here. The caller gets a
            // boxed value and must cast or unbox it to the property type.
            return retorno;
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised once for each setter call that changes a value. It is not raised when the new
        /// value equals the old one.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
        
        #region Event handlers
        /// <summary>
        /// Raises PropertyChanged synchronously on the thread that called the setter. With no
        /// subscribers, nothing happens.
        /// </summary>
        protected virtual void OnChanged(string propertyName)
        {
            // The name sent to subscribers is exactly the string the setter passes in.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
