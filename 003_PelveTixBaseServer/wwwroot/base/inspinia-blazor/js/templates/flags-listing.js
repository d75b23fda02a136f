// Placeholder for the theme's page script, which cannot be shipped; site.js defines the loader the page calls.
