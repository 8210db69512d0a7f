using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Cryptography;

using UnityEngine;
using System.Collections;

public class Aes_PlugIn : Singleton<Aes_PlugIn>
{
    public string AesKey;
    public string AesIV;

    /// <summary>
    /// With no key given, a fresh key and IV are generated and stored; with a key given, the stored
    /// AesIV is still used.
    /// </summary>
    public string Ase_Encryptor( string basedata, string aeskey = null )
    {
        //Use Aes is AES256
        Aes Aes = Aes.Create();
        
        //key and IV are created and kept in base64 when no AESKEY is given
        if( aeskey == null )
        {
            Aes.GenerateKey();
            AesKey = Convert.ToBase64String( Aes.Key, 0, Aes.Key.Length );
            aeskey = AesKey;

            Aes.GenerateIV();
            AesIV = Convert.ToBase64String( Aes.IV, 0, Aes.IV.Length );
        }
        
        //BASE64 conversion
        byte []bytevalue = Convert.FromBase64String( basedata );

        //SHA256 hash to reinforce security.
        SHA256 Hashsha = SHA256.Create();
        // The AES key is the SHA-256 of the base64-decoded key, which always gives 32 bytes, so
        // AES-256.
        byte []hashbyte = Hashsha.ComputeHash( Convert.FromBase64String( aeskey ) );

        //Encrypted Key and IV value is used
        //AES encryption in action.
        Aes.Key = hashbyte;
        Aes.IV = Convert.FromBase64String( AesIV );
        Aes.Mode = CipherMode.CBC;
        Aes.Padding = PaddingMode.PKCS7;

        ICryptoTransform aesenctrypt = Aes.CreateEncryptor();
        byte []enctrptbyte = aesenctrypt.TransformFinalBlock( bytevalue, 0, bytevalue.Length );

        Aes.Clear();

        //BASE64 enctype conversion
        return Convert.ToBase64String( enctrptbyte, 0, enctrptbyte.Length );
    }
    
    public string Ase_Decryptor( string encrypt ) 
    {
        //SHA256 hash to reinforce security.
        SHA256 Hashsha = SHA256.Create();
        byte []hashbyte = Hashsha.ComputeHash( Convert.FromBase64String( AesKey ) );
        
        //AES decryption processing within progress
        byte []enctrptbyte = Convert.FromBase64String( encrypt );
        Aes Aes = Aes.Create();

        //Encrypted Key and IV value is used
        //AES decryption in action.
        Aes.Key = hashbyte;
        Aes.IV = Convert.FromBase64String( AesIV );
        Aes.Mode = CipherMode.CBC;
        Aes.Padding = PaddingMode.PKCS7;

        ICryptoTransform aesdecrypt = Aes.CreateDecryptor();
        byte []decryptbyte = aesdecrypt.TransformFinalBlock( enctrptbyte, 0, enctrptbyte.Length );

        Aes.Clear();

        // Returns the plaintext bytes as base64, matching the base64 input expected by
        // Ase_Encryptor.
        return Convert.ToBase64String( decryptbyte, 0, decryptbyte.Length );
    }

	/// <summary>
	/// Without an explicit key, both key and IV come from the stored members, and any passed iv is
	/// ignored.
	/// </summary>
	public byte[] Ase_Decryptor( byte []decryptdata, string aeskey = null, string iv = null )
    {
        //key and iv value value is not null when using a custom key
        //member variable must be initialized and use.
		if( aeskey == null ) 
		{
			aeskey = AesKey;
			iv = AesIV;
		}

		//SHA256 hash to reinforce security.
		SHA256 Hashsha = SHA256.Create();
		byte []hashbyte = Hashsha.ComputeHash( Convert.FromBase64String( aeskey ) );
		
		//AES decryption processing within progress
		Aes Aes = Aes.Create();
		
		//Encrypted Key and IV value is used
		//AES decryption in action.
		Aes.Key = hashbyte;
		Aes.IV = Convert.FromBase64String( iv );
		Aes.Mode = CipherMode.CBC;
		Aes.Padding = PaddingMode.PKCS7;
		
		ICryptoTransform aesdecrypt = Aes.CreateDecryptor();
		byte []decryptbyte = aesdecrypt.TransformFinalBlock( decryptdata, 0, decryptdata.Length );
		
		Aes.Clear();
		
		return decryptbyte;
	}

    public void PlugInOpen( string filePath )
    {
        string url = AssetHelper.GetStreamingDataPath(filePath);
		url = url.Replace( "StreamingAssets", "AssetBundleData" );
        StartCoroutine( Ase_Data_BundleLoad ( url ) );
    }

    IEnumerator Ase_Data_BundleLoad ( string path )
    {
        WWW www = new WWW ( path );
        yield return www;

        // The bundle is encrypted with a new key, then that key decrypts it again before loading.
        string data = Convert.ToBase64String ( www.bytes, 0, www.bytes.Length );
        string tempdata = Ase_Encryptor( data );
		byte []decrypt = Ase_Decryptor( Convert.FromBase64String(tempdata) );
		
		string temp = Convert.ToBase64String( decrypt, 0, decrypt.Length );
		yield return StartCoroutine( DataBundleLoad ( tempdata ) );

    }

    IEnumerator DataBundleLoad ( string temp )
    {
		byte []decrypt = Ase_Decryptor( Convert.FromBase64String(temp) );

		AssetBundleCreateRequest bundleRequest = AssetBundle.LoadFromMemoryAsync( decrypt );

        yield return bundleRequest;
		
		//Test Data
		if( bundleRequest != null )
		{
			AssetBundle StartResource = bundleRequest.assetBundle;
			if( StartResource != null )
				StartResource.Unload( false );
		}
    }

    public void PlugSave( string filePath, string savedata )
    {
        string path = Path.GetExtension( filePath );
        // Writes next to the given path with the ".unity3D" extension swapped; other paths are
        // written unchanged.
        path = filePath.Replace ( ".unity3D", ".velvelin" );
        
        FileStream fileInput = new FileStream( path, FileMode.Create, FileAccess.Write );
        StreamWriter writer = new StreamWriter ( fileInput );
        writer.Write ( savedata );
        
        writer.Close ( );
        fileInput.Close ( );
    }
}
