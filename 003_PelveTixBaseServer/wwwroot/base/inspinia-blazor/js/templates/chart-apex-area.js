// Placeholder for the theme's page script, which cannot be shipped; app.js defines the loader the page calls.
