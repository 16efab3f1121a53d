// Stand-in for Unity's prefab instantiation: builds game objects from the XML prefabs under
// Resources. <GameObject name=".." active="false"> is an object, any other element a component
// named by its class, and each attribute on a component sets its public field or property.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace UnityEngine
{
	internal static class Prefab
	{
		/// <summary>
		/// Builds the objects, then sets the components' fields, then calls their Awake.
		/// </summary>
		internal static GameObject Build(XElement source, Transform parent)
		{
			Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
			List<(Component component, XElement element)> components = new List<(Component, XElement)>();
			GameObject root = Create(source, parent, objects, components);
			foreach (var pair in components)
			{
				foreach (XAttribute attribute in pair.element.Attributes())
				{
					Set(pair.component, attribute.Name.LocalName, attribute.Value, objects);
				}
			}
			foreach (var pair in components)
			{
				pair.component.Call("Awake");
			}
			return root;
		}

		private static GameObject Create(XElement element, Transform parent, Dictionary<string, GameObject> objects, List<(Component, XElement)> components)
		{
			GameObject gameObject = new GameObject((string)element.Attribute("name"));
			gameObject.transform.SetParent(parent);
			gameObject.SetActive((string)element.Attribute("active") != "false");
			objects.TryAdd(gameObject.name, gameObject);
			foreach (XElement child in element.Elements())
			{
				if (child.Name == "GameObject")
				{
					Create(child, gameObject.transform, objects, components);
				}
				else
				{
					components.Add((gameObject.AddComponent(ComponentType(child.Name.LocalName)), child));
				}
			}
			return gameObject;
		}

		/// <summary>
		/// A component class of the engine or of an assembly that builds on it.
		/// </summary>
		private static Type ComponentType(string name)
		{
			string engine = typeof(Component).Assembly.GetName().Name;
			return AppDomain.CurrentDomain.GetAssemblies()
				.Where(assembly => assembly.GetName().Name == engine || assembly.GetReferencedAssemblies().Any(reference => reference.Name == engine))
				.SelectMany(assembly => assembly.GetTypes())
				.First(type => type.Name == name && type.IsSubclassOf(typeof(Component)));
		}

		private static void Set(Component component, string member, string value, Dictionary<string, GameObject> objects)
		{
			var field = component.GetType().GetField(member);
			if (field != null)
			{
				field.SetValue(component, Convert(value, field.FieldType, objects));
			}
			else
			{
				var property = component.GetType().GetProperty(member);
				property.SetValue(component, Convert(value, property.PropertyType, objects));
			}
		}

		/// <summary>
		/// A game object is the one of that name in the prefab, other assets come from Resources,
		/// arrays and lists are comma-separated.
		/// </summary>
		private static object Convert(string value, Type type, Dictionary<string, GameObject> objects)
		{
			if (type == typeof(string))
			{
				return value;
			}
			if (type == typeof(GameObject))
			{
				return objects[value];
			}
			if (typeof(Object).IsAssignableFrom(type))
			{
				return Resources.Load(value, type);
			}
			Type item = type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : null;
			if (item == null)
			{
				return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			}
			string[] parts = value.Split(',');
			IList list = type.IsArray ? Array.CreateInstance(item, parts.Length) : (IList)Activator.CreateInstance(type);
			for (int i = 0; i < parts.Length; i++)
			{
				object converted = Convert(parts[i].Trim(), item, objects);
				if (type.IsArray)
				{
					list[i] = converted;
				}
				else
				{
					list.Add(converted);
				}
			}
			return list;
		}
	}
}
