/*
 * Switches the application theme by replacing one slot in Application.Current's merged resource
 * dictionaries. The static constructor adds an empty placeholder dictionary and records its index.
 * Each theme change then loads /Resources/{theme}/Theme.xaml into that same slot, so one theme
 * dictionary replaces the previous one instead of stacking on it.
 */
using System;
using System.Windows;
using CYTEREN.UI.Models;

namespace CYTEREN.UI.Various;

public static class ThemeManager {
	/// <summary>
	/// This stays 0 if there was no Application when the type was initialised, because the
	/// placeholder is then never added.
	/// </summary>
	private static readonly int ThemeIndex;
	private static readonly ResourceDictionary DefaultThemeDictionaryContainer;

	private static Theme? _currentTheme;

	public static Theme? CurrentTheme {
		get => _currentTheme;
		set {
			if (value == null) {
				return;
			}
			// A null or unchanged theme is ignored, so the theme XAML is not reloaded needlessly.
			if (_currentTheme != null && _currentTheme == value) {
				return;
			}
			_currentTheme = value;
			ThemeDictionaryContainer = new ResourceDictionary { Source = new Uri($"/Resources/{_currentTheme}/Theme.xaml", UriKind.Relative) };
		}
	}

	private static ResourceDictionary ThemeDictionaryContainer {
		set {
			// Without a running Application the new dictionary is built but never applied.
			if (Application.Current != null) {
				Application.Current.Resources.MergedDictionaries[ThemeIndex] = value;
			}
		}
	}

	static ThemeManager() {
		DefaultThemeDictionaryContainer = new ResourceDictionary();
		if (Application.Current == null) {
			return;
		}
		Application.Current.Resources.MergedDictionaries.Add(DefaultThemeDictionaryContainer);
		ThemeIndex = Application.Current.Resources.MergedDictionaries.IndexOf(DefaultThemeDictionaryContainer);
	}
}
