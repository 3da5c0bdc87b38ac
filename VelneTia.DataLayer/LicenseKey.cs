/*
 * Loads a license file from the application's bin folder, reads its email, key, expiration and
 * operator count from XML, and checks a DSA signature over a SHA-1 hash of those values against an
 * embedded public key. Get builds one shared instance lazily, and the private constructor does all
 * the reading, so loading happens once per process. If the file is missing, IsValid stays false
 * and OperatorLimit keeps its default of 1.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace VelneTia.DataLayer
{
  public sealed class LicenseKey
  {
    public DateTime ExpirationDate;

    private bool _isValid = false;

    public bool IsValid
    {
      get { return _isValid; }
    }

    private bool _licenseFileFound = false;

    public bool LicenseFileFound
    {
      get { return _licenseFileFound; }
    }

    public bool IsExpired
    {
      get
      {
        // An ExpirationDate of MinValue means no expiration element was read, and that counts as
        // not expired. Only the date parts are compared, so a license stays valid through its
        // whole expiration day and is expired from the next day on.
        if (ExpirationDate > DateTime.MinValue)
          return ExpirationDate.Date < DateTime.Now.Date;

        return false;
      }
    }

    public string EmailAddress = string.Empty;

    public int OperatorLimit = 1;

    private string _key = string.Empty;

    private LicenseKey()
    {
      LoadLicenseFile();
    }

    private void LoadLicenseFile()
    {
      string licenseFile = Utils.MapPath("~/bin/velnetia.licx");

      // A missing file is not an error: the instance still builds, with LicenseFileFound and
      // IsValid both false.
      if (!File.Exists(licenseFile))
      {
        _licenseFileFound = false;
        return;
      }

      _licenseFileFound = true;
      string xml = string.Empty;

      using (StreamReader sr = new StreamReader(licenseFile, Encoding.UTF8))
      {
        xml = sr.ReadToEnd();
      }

      ReadLicense(xml);
    }

    private void ReadLicense(string xml)
    {
      // Read the Xml elements.
      using (StringReader sr = new StringReader(xml))
      {
        using (XmlTextReader xr = new XmlTextReader(sr))
        {
          // With no resolver, the reader does not fetch external DTDs or entities named in the
          // file.
          xr.XmlResolver = null;

          while (xr.Read())
          {
            if (xr.IsStartElement() &&
                xr.Name.Equals("email", StringComparison.CurrentCulture))
            {
              EmailAddress = xr.ReadString();
            }
            else if (xr.IsStartElement() &&
                     xr.Name.Equals("key", StringComparison.CurrentCulture))
            {
              _key = xr.ReadString();
            }
            else if (xr.IsStartElement() &&
                     xr.Name.Equals("expiration", StringComparison.CurrentCulture))
            {
              string unformatted = xr.ReadString();
              ExpirationDate = DateTime.Parse(unformatted,
                null, System.Globalization.DateTimeStyles.RoundtripKind);
            }
            else if (xr.IsStartElement() &&
                     xr.Name.Equals("operators", StringComparison.CurrentCulture))
            {
              // This throws if the element's content is not an integer, and the exception escapes
              // the constructor and Get.
              OperatorLimit = xr.ReadElementContentAsInt();
            }
          }
        }
      } // Reader disposed here.

      // Generate the test for the key.
      StringBuilder sb = new StringBuilder();
      // The signed text is the operator count, the email and the expiration as ddMMyyyy digits,
      // joined by " -- ". Any change to this format or to the values read makes every existing key
      // fail to verify.
      sb.AppendFormat("{0} -- {1} -- {2}", OperatorLimit,
        EmailAddress, ExpirationDate.ToString("ddMMyyyy"));
      
      // Get the bytes to hash.
      byte[] testBytes = Encoding.UTF8.GetBytes(sb.ToString());
      sb = null;

      // Hash the license data.
      byte[] signedBytes;
      using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider())
      {
        signedBytes = sha1.ComputeHash(testBytes);
      }

      // Malformed base64 in the key element throws here instead of giving an invalid result.
      byte[] signature = Convert.FromBase64String(_key);

      // Create dsa class for verifyhing the hash.
      using (DSACryptoServiceProvider dsa = new DSACryptoServiceProvider())
      {
        dsa.FromXmlString(publicKey);
        DSASignatureDeformatter def = new DSASignatureDeformatter(dsa);
        _isValid = def.VerifySignature(signedBytes, signature);
      } // Disposed here.

      // The operator count read above only counts once the signature over it verifies.
      if (!_isValid)
        OperatorLimit = 1;
    }

    /// <summary>
    /// Holds only the public half, so this class can verify signatures but not create them.
    /// </summary>
    private readonly string publicKey =
      "<DSAKeyValue><P>5Q1MsC+w219zJzgLWG7ufigNRdVgqxCjHasMbyy284+nX0nu7D2eH2" +
      "pWSH2swQq2vVjmPT4+3/BcBBrh6bsVNdREQBaHBBp7EcnG8vJ6TThXzErqsHgf0BhTsP+b" +
      "nVTYTSs817vmubpNKgomhzATCSlKrcp5OIBkkdSuvZ7HRKk=</P><Q>wIV1FK829iVNKW+Z" +
      "uDbopsNCXZ0=</Q><G>tLtPDpw104TUdK0cguF0ir6RsSio7IRKJS0poF10KAeTZafReXfzSG" +
      "Hhu/V/ecofrRr7/J5ntsGOFoVjNio/WQeCj56GZxDyMRtr3mA8ph6HLwimzM0R18HzzklI07" +
      "X7oba6UnR++D9zPGMQ9ITHMnlZQCMT489Yj2fkuzi2CWg=</G><Y>3c7sB4uErT+OZ6Jh55X" +
      "JCFt5JiQLAcu11UfozbXsfeEn5p0jpbHx7iFkYXhoaGwrSU7qyY5eJJCakiS7pa4qVMhUgT2" +
      "EGHERKph1ilRqUD3viREt+9DInMHMkV3HtSgbtSAgOJW3Pi8dIhfHqqAsuhCbozhCijcom2X" +
      "U0FpuTq0=</Y><J>AAAAATCTW8dlkjelgge8gZiQJuWGMVaMs5dQa9pNDCrc+mVqLq7vqmH7" +
      "JqtBPnSro5mgpd3AeDyO74uDx2bTf51GJws/ESQGrNAQBK0C5fqkKx7y9+qIHtNefu0tCD5z" +
      "f8isS/8HVNpjCrp7iH4KyA==</J><Seed>ijHpk61dhvQWJQw30XDs/jCZR/0=</Seed>" +
      "<PgenCounter>AQY=</PgenCounter></DSAKeyValue>";

    private static object _lockObject = new object();

    private static LicenseKey _licenseKey;

    /// <summary>
    /// Double-checked locking: the null test outside the lock skips locking once the instance
    /// exists, and the test inside keeps two racing first callers from both loading the file.
    /// </summary>
    public static LicenseKey Get()
    {
      if (_licenseKey == null)
      {
        lock (_lockObject)
        {
          if (_licenseKey == null)
            _licenseKey = new LicenseKey();
        }
      }

      return _licenseKey;
    }
  }
}
