// Working replacement for Easy Save 3 (ES3), an engine asset that no registry serves: every key in
// one JSON save file, SaveFile.es3, AES-encrypted with a key derived from the password.
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text.Json;

public class ES3Settings(ES3.EncryptionType encryptionType, string password)
{
    // The file's first 16 bytes are both the key's salt and the cipher's IV.
    internal Aes Cipher(byte[] file)
    {
        Aes aes = Aes.Create();
        aes.Key = Rfc2898DeriveBytes.Pbkdf2(password, file[..16], 100000, HashAlgorithmName.SHA256, 32);
        return aes;
    }
}

public static class ES3
{
    public enum EncryptionType { AES }

    private const string path = "SaveFile.es3";
    private static JsonSerializerOptions options = new() { IncludeFields = true };

    public static void Save<T>(string key, object value, ES3Settings settings)
    {
        Dictionary<string, JsonElement> file = Read(settings);
        file[key] = JsonSerializer.SerializeToElement((T)value, options);
        byte[] header = RandomNumberGenerator.GetBytes(16);
        byte[] data = JsonSerializer.SerializeToUtf8Bytes(file);
        File.WriteAllBytes(path, [.. header, .. settings.Cipher(header).EncryptCbc(data, header)]);
    }

    public static T Load<T>(string key, ES3Settings settings) =>
        Read(settings).TryGetValue(key, out JsonElement value) ? value.Deserialize<T>(options) : throw new KeyNotFoundException(key);

    public static T Load<T>(string key, T defaultValue, ES3Settings settings) =>
        Read(settings).TryGetValue(key, out JsonElement value) ? value.Deserialize<T>(options) : defaultValue;

    private static Dictionary<string, JsonElement> Read(ES3Settings settings)
    {
        if (!File.Exists(path)) return new();
        byte[] data = File.ReadAllBytes(path);
        return JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(settings.Cipher(data).DecryptCbc(data[16..], data[..16]));
    }
}
