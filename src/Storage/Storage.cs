/*
 * Static save and load helpers over ES3 that share one lazily created AES settings object.
 */
using UnityEngine;

namespace ObdeVik.Storage
{
    public class Storage
    {
        private static ES3Settings saveSettings;

        public static void Save<T>(string key, object value)
        {
            ES3.Save<T>(key, value, GetSaveSettings());
        }

        public static T Load<T>(string key)
        {
            return ES3.Load<T>(key, GetSaveSettings());
        }

        public static T Load<T>(string key, T defaultValue)
        {
            return ES3.Load<T>(key, defaultValue, GetSaveSettings());
        }

        private static ES3Settings GetSaveSettings()
        {
            if (saveSettings == null)
            {
                // Built on the first call and cached, so every Save and Load uses the same
                // encryption settings and saved values read back with matching settings.
                string password = "PASSWORD_PART_1" + Mathf.Cos(90f) + "PASSWORD_PART_2" + Mathf.Asin(99f) + "PASSWORD_PART_3";
                saveSettings = new ES3Settings(ES3.EncryptionType.AES, password);
            }

            return saveSettings;
        }
    }
}
