<?xml version="1.0" encoding="utf-8"?>
<!-- Shows a Deployment Utility log as an HTML page. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:du="www.ni.com/TestStand/DeploymentUtilityLog/1.0">
  <xsl:output method="html" encoding="utf-8" />

  <xsl:template match="/du:tsdu_log_messages">
    <html>
      <head>
        <title>Deployment Utility Log</title>
      </head>
      <body>
        <h1>Deployment Utility Log</h1>
        <xsl:apply-templates select="du:deployment" />
      </body>
    </html>
  </xsl:template>

  <xsl:template match="du:deployment">
    <h2>Deployment <xsl:value-of select="@deployment_version" /> (build status: <xsl:value-of select="@build_status" />)</h2>
    <table border="1" cellpadding="3">
      <tr>
        <th>Time</th>
        <th>Severity</th>
        <th>Code</th>
        <th>Phase</th>
        <th>Message</th>
      </tr>
      <xsl:for-each select="du:log_message">
        <tr>
          <td><xsl:value-of select="@time" /></td>
          <td><xsl:value-of select="@severity" /></td>
          <td><xsl:value-of select="@code" /></td>
          <td><xsl:value-of select="@phase" /></td>
          <td><xsl:value-of select="du:message" /></td>
        </tr>
      </xsl:for-each>
    </table>
  </xsl:template>
</xsl:stylesheet>
