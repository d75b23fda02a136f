/*
 * Creates objects from type names and JSON through Newtonsoft.Json, and builds simple values from
 * a type name. CreateWithValue converts a non-null value only for string and value types. For any
 * other type it returns a new instance from the parameterless constructor and does not use the
 * value.
 */
using Newtonsoft.Json;
using System;

namespace PelveTix.Shared.Core.Helpers;

public class SharedInstanceHelper
{
  public static object Create(string assemblyQualifiedName, string jsonData)
  {
    return Create(Type.GetType(assemblyQualifiedName), jsonData);
  }

  public static object CreateWithValue(string assemblyQualifiedName, object value)
  {
    var typeOfEntity = Type.GetType(assemblyQualifiedName);

    if (typeOfEntity != null)
    {
      object instance = null;
      // A null value gives null for string and a default instance otherwise, so "System.Int32"
      // gives 0.
      if (value == null)
      {
        if (typeOfEntity != typeof(string))
          instance = Activator.CreateInstance(typeOfEntity);
      }
      else if (typeOfEntity == typeof(string) || typeOfEntity.IsValueType)
      {
        instance = Convert.ChangeType(value, typeOfEntity);
      }
      else
      {
        instance = Activator.CreateInstance(typeOfEntity);
      }
      return instance;
    }
    else
    {
      throw new Exception("Unable to get type from: " + assemblyQualifiedName + "!");
    }
  }

  public static object Create(Type type, string jsonData)
  {
    return DeserializeObject(type, jsonData);
  }

  public static string SerializeObject(object value)
  {
    return JsonConvert.SerializeObject(value);
  }

  public static object DeserializeObject(Type type, string jsonData)
  {
    var instance = JsonConvert.DeserializeObject(jsonData, type);
    return instance;
  }

  public static T DeserializeObject<T>(string jsonData)
  {
    var instance = JsonConvert.DeserializeObject<T>(jsonData);
    return instance;
  }

  /// <summary>
  /// Strips one character from each end, so "x{}x" gives "{}". A one-character string makes
  /// Substring throw.
  /// </summary>
  public static string ConvertStringToValidJson(string stringJson)
  {
    if (!string.IsNullOrEmpty(stringJson))
    {
      stringJson = stringJson.Substring(1, stringJson.Length - 2);
    }
    return (stringJson);
  }
}
